/*
 * Forwards pointer presses and releases on this UI object to two inspector-assigned events, so
 * separate buttons can each report being held at the same time.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ButtonMultiTouch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public UnityEvent onEventPointDown;
    public UnityEvent onEventPointUp;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        onEventPointDown.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onEventPointUp.Invoke();
    }
}
