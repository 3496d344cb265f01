/*
 * Fires darts one at a time, from a fixed supply, at a spinning target. Each shot clones the
 * prefab and tweens the clone to a fixed point. It then parents the clone to the target, so the
 * dart spins along, and speeds the target up. Collisions reported by the darts decide the outcome:
 * a dart hitting a dart shows an error and restarts the game, and a target hit when no darts
 * remain wins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.ootii.Messages;
// 20.靶子 箭头 3 箭 拖拽箭 依次射中中心

public class Game200 : GameBase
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

    public void ClickShoot()
    {
        // A stored tween means a dart is still in flight, so a new shot waits until that dart
        // lands.
        if (countRemainFeiBiao <= 0 || _ltDescrMoveFeiBiao != null)
        {
            return;
        }
        countRemainFeiBiao--;
        textCountFeiBiao.text = string.Format("x {0}", countRemainFeiBiao.ToString());
        GameObject go = GameObject.Instantiate(prefabFeiBiao, prefabFeiBiao.transform.parent);
        go.name = prefabFeiBiao.name;
        _ltDescrMoveFeiBiao = LeanTween.move(go, transFeiBiaoTarget.position, 0.2f).setOnComplete(() =>
        {
            prefabFeiBiao.SetActive(true);
            go.transform.parent = transFeiBa;
            go.GetComponent<FeiBiao>().enabled = false;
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
    }

    void AddSpeed()
    {
        // Each landed dart multiplies the spin speed by 1.2, so 20 becomes 24, then 28.8.
        transFeiBa.GetComponent<FeiBa>().speed = transFeiBa.GetComponent<FeiBa>().speed * 1.2f;
    }
}
