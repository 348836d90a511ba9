/*
 * Declares WebItem, a JSON request payload whose runtime-only fields JsonIgnore keeps out of
 * serialization. Also declares a WebRequest outside the GameClient namespace that pairs a WWW with
 * its callback and start time.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
[Serializable]
public class WebItem
{
    public string A;              //Action
    public JArray P;               //Param
    public string M;               //Mac地址

    /// <summary>
    /// Fields marked JsonIgnore stay out of the payload; they hold the callback and the response
    /// results.
    /// </summary>
    [JsonIgnore]
    public System.Action<WebItem> Callback;
    [JsonIgnore]
    public bool Success;
    [JsonIgnore]
    public CallBackTypeEnum CallBackType;
    [JsonIgnore]
    public string content;
    [JsonIgnore]
    public string errorCode;
} 

public class WebRequest
{
    public WWW www;
    public float startTime;
    public System.Action<WebRequest> callback;
    public string errMsg;
    public string content = string.Empty;
    public WebRequest(WWW www, System.Action<WebRequest> callback)
    {
        // Stamped with Time.unscaledTime, while GameClient.WebRequest uses realtimeSinceStartup.
        startTime = Time.unscaledTime;
        this.www = www;
        this.callback = callback;
    }
    public bool Success { get { return errMsg == null; } }
}
