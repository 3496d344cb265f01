/*
 * Works like the dart game, but the target can be pinch-scaled. Shots are blocked while scaling is
 * in progress. Each dart is tweened, in local space, to a point below the target's center that
 * moves with the scale, then parented to the target. listAll holds every dart, so OnScaleEvent can
 * rescale them all and keep them the same size on screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.ootii.Messages;
//20-1.靶子：双指放大，飞镖就大，缩小飞镖就小，drag到靶子中间命中。

public class Game201 : GameBase
{
    public Transform transFeiBiaoTarget;
    public Transform transFeiBa;
    public GameObject prefabFeiBiao;
    public int countInitFeiBiao;
    public Text textCountFeiBiao;

    LTDescr _ltDescrMoveFeiBiao;
    int countRemainFeiBiao;

    void Start()
    {
        ResetState();
    }

    void Update()
    {

    }
    List<GameObject> listAll = new List<GameObject>();
    float scale = 1;
    public void ClickShoot()
    {
        if (DoubleRefersToZoom.bScaleing) {
            return;
        }
        if (countRemainFeiBiao <= 0 || _ltDescrMoveFeiBiao != null)
        {
            return;
        }
        countRemainFeiBiao--;
        textCountFeiBiao.text = string.Format("x {0}", countRemainFeiBiao.ToString());
        GameObject go = GameObject.Instantiate(prefabFeiBiao, prefabFeiBiao.transform.parent);
        go.name = prefabFeiBiao.name;
        listAll.Add(go);
        // The stop point is 100*scale+50 units below the target's center: scale 1 gives 150 below,
        // and scale 2 gives 250 below.
        Vector3 v3Target = new Vector3(transFeiBa.localPosition.x, transFeiBa.localPosition.y - 100 * scale - 50, transFeiBa.localPosition.z);
        _ltDescrMoveFeiBiao = LeanTween.moveLocal(go, v3Target, 0.2f).setOnComplete(() =>
        {
            prefabFeiBiao.SetActive(true);
            go.transform.parent = transFeiBa;
            go.GetComponent<FeiBiao>().enabled = false;
            // 1/scale cancels the parent's scale. Under a target at scale 2 the dart gets 0.5, so
            // its world size stays the same as before.
            go.transform.localScale = new Vector3(1 / scale , 1 / scale);
            _ltDescrMoveFeiBiao = null;
            AddSpeed();
        }).setOnStart(() =>
        {
            prefabFeiBiao.SetActive(false);
        });
    }

    public void OnCollierEventFeiBiao()
    {
        ShowError(gameObject);
        ResetState();
        MessageDispatcher.SendMessage(Events.RESTART_GAME, 0f);
    }

    public void OnColliderEventBa()
    {
        if (countRemainFeiBiao == 0)
        {
            ShowWin(gameObject, 0.8f, true);
        }

    }

    public void ResetState()
    {
        MyUtility.DestroyAllChilds(transFeiBa);
        countRemainFeiBiao = countInitFeiBiao;
        textCountFeiBiao.text = string.Format("x {0}", countRemainFeiBiao.ToString());
        // Darts destroyed along with the target's children are removed from the list as well.
        listAll.Clear();
    }

    void AddSpeed()
    {
        transFeiBa.GetComponent<FeiBa>().speed = transFeiBa.GetComponent<FeiBa>().speed * 1.2f;
    }

    public void OnScaleEvent() {
        // Only the x scale is read, and it is used for both axes.
        scale = transFeiBa.localScale.x;
        ScaleAllFeiBiao();
    }
    public void ScaleAllFeiBiao() {
        foreach (var item in listAll)
        {
            item.transform.localScale = new Vector3(1 / scale, 1 / scale ,item.transform.localScale.z); 
        }
    }
}
