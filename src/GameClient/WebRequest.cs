/*
 * Carries one pending WWW request with its callback and start time. Success stays true until
 * errMsg is set.
 */
using System;
using UnityEngine;

namespace GameClient
{
    public class WebRequest
    {
        public Action<WebRequest> callback;
        public float stratTime;
        public WWW www;
        public string errMsg;
        public string content = string.Empty;

        public WebRequest(WWW www, Action<WebRequest> callback)
        {
            stratTime = Time.realtimeSinceStartup;
            this.www = www;
            this.callback = callback;
        }

        public bool Success { get { return errMsg == null; } }
    }
}
