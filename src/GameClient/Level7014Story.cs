/*
 * Story script for one level that answers the listed events. Area entry starts a coroutine that
 * waits a single frame and ends, and other events go to StoryBase.
 */
using DG.Tweening;
using Game;
using System.Collections.Generic;
using System.Collections;
using UI;
using UnityEngine;

namespace GameClient
{
    public class Level7014Story : StoryBase
    {
        protected override EventEnum[] EventEnums //事件响应设置
        {
            get
            {
                return new EventEnum[]
                {
                    EventEnum.Game_Start,
                    EventEnum.Game_Stroy_Triggered,
                    EventEnum.Game_Boss_PostSpawned,
                    EventEnum.Game_Boss_PreSpawn,
                    EventEnum.Game_Enter_Area,
                };
            }
        }

        public override void OnEvent(EventEnum eventType, params object[] args)
        {
            switch (eventType)
            {
                case EventEnum.Game_Enter_Area://进入指定场景
                    // args[0] must be a boxed int; an empty args array or another type throws
                    // here, before the coroutine starts.
                    StartCoroutine(OnEnterArea((int)args[0]));
                    break;
                default:
                    base.OnEvent(eventType, args);
                    break;
            }
        }

        IEnumerator OnEnterArea(int index)
        {
            yield return null;
        }
    }
}
