using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 17.毛笔 星空海洋（齐笔触） 动画开启 飞碟外星人 图附笔杆

public class Game163 : GameBase
{
    public GameObject airshipObj;
    public GameObject etObj;
    public GameObject etShowObj;
    public GameObject airshipShowObj;
    GameObject currentObj;
    Vector3 oldPos;
    bool hasWin;
    int siblingIndex;

    void Start()
    {
        etObj.GetComponent<DropCom>().onAcitonDrop += OnDropOK;
    }

    public void PointDown(GameObject obj)
    {
        currentObj = obj;
        oldPos = currentObj.transform.position;
        // The sibling index is saved so the drawing order can be restored after the piece is
        // raised to draw on top while dragged.
        siblingIndex = currentObj.transform.GetSiblingIndex();
        currentObj.transform.SetAsLastSibling();
        if (obj.GetComponent<Image>())
        {
            obj.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void OnPointUpline(GameObject obj)
    {
        if (currentObj.GetComponent<Image>())
        {
            currentObj.transform.SetSiblingIndex(siblingIndex);
            currentObj.GetComponent<Image>().raycastTarget = true;
        }
        // Waits 0.2s so that OnDropOK can set hasWin before the drop is judged; if it is still
        // false, the released piece slides back to its oldPos, even if another one is pressed
        // meanwhile.
        GameObject backObj = currentObj;
        Vector3 backPos = oldPos;
        LeanTween.delayedCall(0.2f, () =>
        {
            if (!hasWin)
            {
                ShowError(backObj);
                LeanTween.move(backObj, backPos, 0.3f);
            }
        });
    }

    public void OnDropOK(PointerEventData eventData)
    {
        // Only the airship dropped on the alien wins; both are then replaced by their shown
        // versions.
        if (eventData.pointerEnter.gameObject == etObj && currentObj == airshipObj)
        {
            hasWin = true;
            etObj.gameObject.SetActive(false);
            airshipObj.gameObject.SetActive(false);
            etShowObj.gameObject.SetActive(true);
            airshipShowObj.gameObject.SetActive(true);

            LeanTween.delayedCall(0.2f, () =>
            {
                ShowWin(gameObject, 0.8f, true);
            });

        }
    }
}
