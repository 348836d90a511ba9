using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Sends the game's requests to its server at Interface.url: the WebItem's A, P and M are posted
/// as JSON in the form field "data". Each item is called back once, when its reply comes, on an
/// error, or after TimeOut seconds.
/// </summary>
public class WebManager : MonoBehaviour
{
    public static WebManager Ins;

    /// <summary>
    /// Measured in seconds of realtimeSinceStartup, so timeScale does not change it.
    /// </summary>
    public float TimeOut = 20.0f;

    class Request
    {
        public WebItem Item;
        public WWW Www;
        public float StartTime;
    }

    List<Request> requestList = new List<Request>();

    void Awake()
    {
        Ins = this;
    }

    public void AddItem(WebItem item)
    {
        WWWForm form = new WWWForm();
        form.AddField("data", JsonConvert.SerializeObject(item));
        requestList.Add(new Request { Item = item, Www = new WWW(Interface.url, form), StartTime = Time.realtimeSinceStartup });
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        foreach (Request rq in requestList.ToArray())
        {
            WebItem item = rq.Item;
            if (rq.Www.isDone)
            {
                requestList.Remove(rq);
                item.Success = rq.Www.error == null;
                item.CallBackType = item.Success ? CallBackTypeEnum.SUCCESS : CallBackTypeEnum.ERROR;
                item.content = item.Success ? rq.Www.text : string.Empty;
                item.errorCode = rq.Www.error;
            }
            else if (now > rq.StartTime + TimeOut)
            {
                requestList.Remove(rq);
                item.Success = false;
                item.CallBackType = CallBackTypeEnum.TIMEOUT;
                item.errorCode = "Connection timeout!";
            }
            else
            {
                continue;
            }
            if (item.Callback != null)
            {
                item.Callback(item);
            }
        }
    }
}
