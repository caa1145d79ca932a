using UnityEngine;

public class SGEventManager : Singleton<SGEventManager>
{
    //事件委托
    public delegate void EventDelegate(object[] arg);
    //事件列表
    private EventDelegate[] eventDelegates = new EventDelegate[3];
    
    private void Start()
    {
        DontDestroyOnLoad(this);
    }
    //增加事件
    public void AddEvent(EventEnum eventName, EventDelegate listener)
    {
        eventDelegates[(int)eventName] += listener;
    }
    //删除事件
    public void RemoveEvent(EventEnum eventName, EventDelegate listener)
    {
        eventDelegates[(int)eventName] -= listener;
    }
    //触发事件
    public void TriggerEvent(EventEnum eventName)
    {
        // A null argument passes a null array, so listeners get arg == null, not an empty array.
        TriggerEvent(eventName,null);
    }
    public void TriggerEvent(EventEnum eventName, params object[] args)
    {
        if(eventDelegates[(int)eventName] != null)
        {
            // Each listener runs on its own: one that throws is logged, and the listeners after it
            // in the chain still run.
            foreach (EventDelegate listener in eventDelegates[(int)eventName].GetInvocationList())
            {
                try
                {
                    listener(args);
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }
}
