/*
 * Publishes the live start panel as the static instance, which is cleared only if it still points
 * here.
 */
using UnityEngine;

public class UIPanelStart : UIPanelBase
{
    public static UIPanelStart instance;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
