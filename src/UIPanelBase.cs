using UnityEngine;

public class UIPanelBase : MonoBehaviour
{
    /// <summary>
    /// Closes this panel through UIManager, which destroys it.
    /// </summary>
    public void Close()
    {
        UIManager.CloseUI(this.gameObject.name);
    }
}
