using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens panels by name from Resources/UI under the Canvas and keeps them in opening order; the
/// last one is the top panel that the back key closes.
/// </summary>
public static class UIManager
{
    private static List<GameObject> listOpenUI = new List<GameObject>();

    public static GameObject OpenUI(string name, bool closeOthers = false)
    {
        // Panels destroyed by other means leave the list here (Unity's destroyed object == null).
        listOpenUI.RemoveAll(obj => obj == null);

        GameObject objUI = listOpenUI.Find(obj => obj.name == name);
        if (objUI != null)
        {
            listOpenUI.Remove(objUI);
        }
        else
        {
            GameObject prefab = Resources.Load<GameObject>("UI/" + name);
            if (prefab == null)
            {
                Debug.LogError("UIManager: no panel UI/" + name);
                return null;
            }
            GameObject objCanvas = GameObject.Find("Canvas");
            objUI = Object.Instantiate(prefab, objCanvas != null ? objCanvas.transform : null);
            objUI.name = name;
        }

        listOpenUI.Add(objUI);
        objUI.transform.SetAsLastSibling();

        if (closeOthers)
        {
            foreach (GameObject obj in listOpenUI.ToArray())
            {
                if (obj != objUI)
                {
                    CloseUI(obj);
                }
            }
        }
        return objUI;
    }

    public static void CloseUI(string name)
    {
        listOpenUI.RemoveAll(obj => obj == null);
        GameObject objUI = listOpenUI.Find(obj => obj.name == name);
        if (objUI != null)
        {
            CloseUI(objUI);
        }
    }

    /// <summary>
    /// Closes the top panel while more than one is open and returns it; otherwise returns null.
    /// </summary>
    public static GameObject CheckPressBack()
    {
        listOpenUI.RemoveAll(obj => obj == null);
        if (listOpenUI.Count > 1)
        {
            GameObject objTop = listOpenUI[listOpenUI.Count - 1];
            CloseUI(objTop);
            return objTop;
        }
        return null;
    }

    private static void CloseUI(GameObject objUI)
    {
        listOpenUI.Remove(objUI);
        Object.Destroy(objUI);
    }
}
