/*
 * Story-control module whose only work is starting story coroutines on itself; its data, info and
 * reset hooks do nothing.
 */
using System.Collections;
using System.Collections.Generic;

using Game;
using GameClient;

using Newtonsoft.Json.Linq;
using UnityEngine;
using UI;
using DG.Tweening;

namespace GameClient
{
    //剧情剧本控制
    public class ModStory : ClientModule
    {
        //开始播放剧情，当前协程结束则会自动销毁注册的事件
        public Coroutine StartStoryCoroutine(IEnumerator coroutine)
        {
            // Returns the Coroutine handle so the caller can stop the story on this module.
            return StartCoroutine(coroutine);
        }

        public override void InitData(DbAccess db)
        {
            
        }

        public override void InitInfo(JObject json)
        {
            
        }

        public override void ResetData()
        {
            
        }
    }
}
