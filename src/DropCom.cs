/*
 * Forwards a UI drop on this object first to the inspector event, then to an optional code
 * callback that receives the event data.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 拖動
/// </summary>
public class DropCom : MonoBehaviour, IDropHandler
{
    public UnityEvent onDropEvent;
    public System.Action<PointerEventData> onAcitonDrop;
    private void Start()
    {
    }

    private void Update()
    {

    }
    
    public void OnDrop(PointerEventData eventData)
    {
        Debug.Log("OnDrop "+ name);
        onDropEvent.Invoke();
        // The callback is optional; Game128 subscribes to it to read the pointer data.
        if (onAcitonDrop!=null)
        {
            onAcitonDrop(eventData);
        }

    }
}
