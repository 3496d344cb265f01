/*
 * Extends EventTrigger so code can attach callbacks for each event type. Get returns the existing
 * component or adds one, and DisallowMultipleComponent keeps it to one per object. AddListener
 * first removes the same callback, then adds it to an existing entry for that type or creates a
 * new entry.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class MyEventTrigger : EventTrigger
{
    #region 公共方法

    /// <summary>
    /// 能让一个GameObject立刻获得事件处理的关键方法
    /// </summary>
    /// <param name="go">需要处理事件的物体</param>
    public static MyEventTrigger Get(GameObject go)
    {
        MyEventTrigger listener = go.GetComponent<MyEventTrigger>();
        if (listener == null)
        {
            listener = go.AddComponent<MyEventTrigger>();
        }
        return listener;
    }


    #endregion
    #region 添加事件监听/移除事件监听

    /// <summary>
    /// 添加事件监听
    /// </summary>
    /// <param name="eventType">监听的类型</param>
    /// <param name="action">监听触发执行的委托函数</param>
    public void AddListener(EventTriggerType eventType, UnityAction<BaseEventData> action)
    {
        // Removing first means a delegate added twice is still invoked only once per event.
        RemoveListener(eventType, action);
        TriggerEvent triggerEvent = null;
        //1 首先在委托触发器列表里找，是否有指定监听类型的监听
        for (int i = 0; i < triggers.Count; i++)
        {
            Entry entry = triggers[i];
            if (entry.eventID == eventType)
            {//说明有这个类型了
                triggerEvent = entry.callback;//取得该监听对应的委托函数
            }
        }
        //如果在委托触发器列表里找得到指定监听类型的监听
        if (triggerEvent != null)
        {
            //我们就直接往这个类型对应的监听函数添加执行函数
            triggerEvent.AddListener(action);
        }
        else
        {//反之 我们就需要自己创建一个新的监听对象
           //创建一个新的监听 并为他添加这个监听对应执行的函数
            Entry entry = new Entry();
            entry.eventID = eventType;
            entry.callback.AddListener(action);
            //再把这个监听添加到委托触发器里 让委托触发器知道有这个监听类型和监听函数存在
            triggers.Add(entry);
        }
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    public void RemoveListener(EventTriggerType eventType, UnityAction<BaseEventData> action)
    {
        for (int i = 0; i < triggers.Count; i++)
        {
            Entry entry = triggers[i];
            if (entry.eventID == eventType)
            {//找到了监听类型
                entry.callback.RemoveListener(action);//移除这个监听下对应的函数
            }
        }
    }

    /// <summary>
    ///  移除所有的监听
    /// </summary>
    public void RemoveListener(EventTriggerType eventType)
    {
        // The entries themselves stay in triggers, and RemoveAllListeners leaves
        // inspector-assigned callbacks in place.
        for (int i = 0; i < triggers.Count; i++)
        {
            Entry entry = triggers[i];
            if (entry.eventID == eventType)
            {//找到了监听类型
                entry.callback.RemoveAllListeners();//移除这个监听下对应的函数
            }
        }
    }
    #endregion
}
