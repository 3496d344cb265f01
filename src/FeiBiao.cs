/*
 * Turns 2D collisions into one of two UnityEvents, chosen only by the other object's name. A hit
 * on an object with any other name does nothing.
 */
using UnityEngine;
using UnityEngine.Events;

public class FeiBiao : MonoBehaviour
{
    public UnityEvent eventColliderFeiBiao;
    public UnityEvent eventColliderBa;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // The name must match exactly, so a clone has to keep its source's name to be recognised.
        if (coll.gameObject.name == "Biao")
        {
            Debug.Log("碰撞发生(飞镖)碰到（飞镖）");
            eventColliderFeiBiao.Invoke();
        }
        else if (coll.gameObject.name == "Ba")
        {
            eventColliderBa.Invoke();
            Debug.Log("碰撞发生(飞镖)碰到(飞靶)");
            Debug.Log("Pos:" + coll.transform.localPosition);
        }
    }
}
