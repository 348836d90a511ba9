/*
 * Publish-subscribe hub keyed by EventEnum, where each key holds one combined delegate of its
 * listeners. SendEvent runs the listeners for the given event and then those registered under
 * AllEvent, passing the event type to both. ResetData drops every registration.
 */
using System;
using System.Collections.Generic;

namespace GameClient
{
    //事件管理类
    public class ModEventManager : ClientModule
    {
        //注册监听事件的对象列表
        protected Dictionary<EventEnum, Action<EventEnum, object []>> eventListener = new Dictionary<EventEnum, Action<EventEnum, object[]>>();

        public void RegisterListener(EventEnum eventType, Action<EventEnum, object[]> listener)
        {
            if (!eventListener.ContainsKey(eventType))
            {
                eventListener.Add(eventType, listener);
            }
            else
            {
                // Registering the same listener twice combines it twice, so it runs twice per
                // event. Once every listener is removed the key remains with a null value, and +=
                // starts it afresh.
                eventListener[eventType] += listener;
            }
        }   

        public void RemoveListener(EventEnum eventType, Action<EventEnum, object[]> listener)
        {
            if (eventListener.ContainsKey(eventType))
            {
                eventListener[eventType] -= listener;
            }
        }

        //发送事件
        public void SendEvent(EventEnum eventType, params object [] args)
        {
            // None and AllEvent cannot be sent; AllEvent serves only as a key for listeners of
            // every event.
            if (eventType == EventEnum.None || eventType == EventEnum.AllEvent)
                return;

            Action<EventEnum, object[]> action;
            eventListener.TryGetValue(eventType, out action);
            if (action != null)
            {
                // Each group is guarded on its own, so an exception here still lets the AllEvent
                // group run. Within one group, a throwing listener skips the listeners combined
                // after it.
                try
                {
                    action(eventType, args);
                }
                catch(Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }

            eventListener.TryGetValue(EventEnum.AllEvent, out action);
            if (action != null)
            {
                try
                {
                    action(eventType, args);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }

        public override void InitData(DbAccess db)
        {
            
        }

        public override void InitInfo(Newtonsoft.Json.Linq.JObject json)
        {
            
        }

        public override void ResetData()
        {
            eventListener.Clear();
        }
    }
}
