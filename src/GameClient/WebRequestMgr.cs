/*
 * MonoBehaviour that runs WWW requests and calls back when each one finishes or times out.
 * SendRequest creates the WWW and queues it in addList. Update moves queued requests into
 * requestList, then polls them, filling errMsg or content. It calls each callback once and drops
 * the request. Ins is set in Awake to the most recently woken instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameClient
{
    public class WebRequestMgr : MonoBehaviour
    {
        public static WebRequestMgr Ins = null;
        /// <summary>
        /// Seconds, measured against each WebRequest's realtimeSinceStartup stamp.
        /// </summary>
        public float TimeOut = 20.0f;
        /// <summary>
        /// New requests wait here so that callbacks which send more requests during Update don't
        /// change requestList while it is being looped over.
        /// </summary>
        protected List<WebRequest> addList = new List<WebRequest>();
        protected List<WebRequest> requestList = new List<WebRequest>();

        void Awake()
        {
            Ins = this;
        }

        public void SendRequest(string url, Action<WebRequest> callback)
        {
            SendRequest(url, null, callback);
        }

        public void SendRequest(string url, WWWForm data, Action<WebRequest> callback)
        {
            // A null url is dropped and its callback is never called.
            if (url == null)
                return;
            // With no connection, the callback runs at once with a WebRequest whose www is null
            // and whose errMsg is set, so Success is false.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (callback != null)
                {
                    WebRequest offlineRq = new WebRequest(null, callback);
                    offlineRq.errMsg = "Network not avaliable!";
                    callback(offlineRq);
                }
                return;
            }

            WWW www;
            if (data != null)
                www = new WWW(url, data);
            else
                www = new WWW(url);

            WebRequest rq = new WebRequest(www, callback);
            addList.Add(rq);
        }

        //清除请求信息 
        public void Clear()
        {
            requestList.Clear();
            addList.Clear();
        }

        public void Dispose()
        {
            // Clears only active requests; anything in addList stays and joins on the next Update.
            requestList.Clear();
        }

        //每帧处理
        void Update()
        {
            if (addList.Count > 0)
            {
                requestList.AddRange(addList);
                addList.Clear();
            }
            float now = Time.realtimeSinceStartup;
            // i only advances when the current request stays; a removal shifts the next request
            // into slot i.
            for (int i = 0; i < requestList.Count;)
            {
                WebRequest rq = requestList[i];
                if (rq.www.isDone)
                {
                    requestList.RemoveAt(i);
                    if (rq.www.error != null)
                    {
                        rq.errMsg = rq.www.error;
                    }
                    else
                    {
                        rq.content = rq.www.text;
                    }
                    if (rq.callback != null)
                    {
                        rq.callback(rq);
                    }
                }
                else if (now > rq.stratTime + TimeOut)
                {
                    // With stratTime 5.0 and TimeOut 20, the request is dropped once now passes
                    // 25.0. The WWW is not disposed here.
                    requestList.RemoveAt(i);
                    rq.errMsg = "Connection timeout!";
                    if (rq.callback != null)
                    {
                        rq.callback(rq);
                    }
                }
                else
                {
                    ++i;
                }
            }
        }
    }
}
