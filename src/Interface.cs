/*
 * Static front end for the game's web requests and the network-waiting spinner. Awake picks the
 * server URL and stores the single instance that the static connectivity check reads, so requests
 * should start only after the component has awoken. Each request method queues a WebItem on
 * WebManager.Ins and handles the reply in its callback. The callback parses the JSON, applies
 * results to Spree or UI.UIInfo state when code is 0, and reports the outcome through the optional
 * ondone delegate.
 */
using UnityEngine;
using System;
using System.Collections;
using Newtonsoft.Json.Linq;
public class Interface : MonoBehaviour
{
    /// <summary>
    /// 游戏本体Camera
    /// </summary>
    public static UI.UICamera Camera;
    /// <summary>
    /// Unscaled time at which the waiting spinner was last shown.
    /// </summary>
    public static float timeNow;
    public static Interface instance;
    /// <summary>
    /// When set, isNetworkConnected always reports offline without asking SDKManager.
    /// </summary>
    public bool isTestNoConnect = false;
    public bool isDebug = false;
    public string DebugURL = string.Empty;
    public string AndroidProductURL = string.Empty;
    public string iOSProductURL = string.Empty;
    /// <summary>
    /// With isDebug set, the static url becomes DebugURL; otherwise it becomes AndroidProductURL.
    /// </summary>
    void Awake()
    {
        if (isDebug) 
        {
            url = DebugURL;
        }
        else
        {
            url = AndroidProductURL;
        }
        // The static methods read instance, so isNetworkConnected throws a null reference if it is
        // called before this Awake runs.
        instance = this;
    }

    private IEnumerator tt()
    {
        yield return new WaitForSeconds(2);
    }

    public static string url = string.Empty;
    /// <summary>
    /// 同一个服务器同一个模块的请求间隔要超过该值
    /// </summary>
    public static float timeOut = 8f;
    /// <summary>
    /// Holds the most recent request item; each request method overwrites it.
    /// </summary>
    public static WebItem webItem = new WebItem();

    public static bool isNetworkConnected()
    {
        if (instance.isTestNoConnect)
        {
            return false;
        }
        else
        {
            return SDKManager.isNetworkConnected();
        }
    }

    /// <summary>
    /// 展示网络通讯转圈
    /// </summary>
    public static void ShowWaiting(bool isShow)
    {
        // Without a main UI controller the call does nothing, so requests made before the UI
        // exists show no spinner.
        if (UI.MainUIController.Instance == null)
        {
            return;
        }

        if (isShow)
        {
            // Records when the spinner appeared, in unscaled time, so pausing the game does not
            // affect it.
            timeNow = Time.unscaledTime;
            UI.MainUIController.Instance.Show(UI.DialogType.NetworkWaiting);
        }
        else
        {
            // Hiding closes the dialog only when the spinner is the current one, so any other open
            // dialog is left alone.
            if (UI.MainUIController.Instance.CurrentDialogType == UI.DialogType.NetworkWaiting)
            {
                UI.MainUIController.Instance.CloseDialogButton();
            }
        }
    }

    public static void GetServerInfo(
        int channelId,
        int versionId,
        int provinceId,
        int cityId,
        int networkId,
        Action<bool> ondone = null)
    {
        // Offline callers get ondone(false) at once, and no request is queued.
        if (!isNetworkConnected())
        {
            if (ondone != null)
            {
                ondone(false);
            }
            return;
        }
        // The five ids go into the request's JArray in parameter order.
        WebManager.Ins.AddItem(webItem = new WebItem()
        {
            A = "GetServerInfo",
            P = new Newtonsoft.Json.Linq.JArray() { channelId, versionId, provinceId, cityId, networkId },
            M = "System",
            Callback = (callback) =>
            {
                // Only a SUCCESS callback type parses content; any other type reports false and
                // logs the reply.
                if (callback.CallBackType == CallBackTypeEnum.SUCCESS)
                {
                    Debug.LogError(string.Empty
                        + callback.Success
                        + " "
                        + callback.CallBackType
                        + " content:"
                        + callback.content);
                    var jsResponse = Newtonsoft.Json.Linq.JObject.Parse(callback.content);
                    // A non-zero code leaves all state as it was and reports a failure.
                    if (jsResponse["code"].Value<int>() == 0)
                    {
                        // The result array holds spree data at index 0, spree show info at index 1
                        // and a switch array at index 2.
                        var results = (Newtonsoft.Json.Linq.JArray)jsResponse["result"];
                        GameClient.Client.Spree.UpdateSpreeDatas((Newtonsoft.Json.Linq.JArray)results[0]);
                        GameClient.Client.Spree.UpdateSpreeShowInfos((Newtonsoft.Json.Linq.JArray)results[1]);
                        var switchArr = (Newtonsoft.Json.Linq.JArray)results[2];
                        // Each switch is on only when its value is exactly 1, so [1, 0, 2, 1]
                        // turns on showExchange and isRevive and turns off ShowSpree and AutoBuy.
                        UI.UIInfo.showExchange = (int)switchArr[0] == 1 ? true : false;
                        GameClient.Client.Spree.ShowSpree = (int)switchArr[1] == 1 ? true : false;
                        GameClient.Client.Spree.AutoBuy = (int)switchArr[2] == 1 ? true : false;
                        UI.UIInfo.isRevive = (int)switchArr[3] == 1 ? true : false;
                        if (ondone != null)
                        {
                            ondone(true);
                        }
                    }
                    else if (ondone != null)
                    {
                        ondone(false);
                    }
                }
                else
                {
                    if (ondone != null)
                    {
                        ondone(false);
                    }
                    Debug.LogError("GetServerInfo request fail "
                        + callback.Success
                        + " "
                        + callback.CallBackType
                        + " content:"
                        + callback.content);
                }
            }
        });
    }

    public static void GetPlace(
        int channelId,
        int versionId,
        int provinceId,
        int cityId,
        int networkId,
        Action<bool> ondone = null)
    {
        // Uses the same offline short-cut as GetServerInfo.
        if (!isNetworkConnected())
        {
            if (ondone != null)
            {
                ondone(false);
            }
            return;
        }

        WebManager.Ins.AddItem(webItem = new WebItem()
        {
            A = "GetPlace",
            P = new Newtonsoft.Json.Linq.JArray() { channelId, versionId, provinceId, cityId, networkId },
            M = "Spree",
            Callback = (callback) =>
            {
                // GetPlace logs every reply before checking its type.
                Debug.LogError(string.Empty
                    + callback.Success
                    + " "
                    + callback.CallBackType
                    + " content:"
                    + callback.content);
                if (callback.CallBackType == CallBackTypeEnum.SUCCESS)
                {
                    var jsResponse = Newtonsoft.Json.Linq.JObject.Parse(callback.content);
                    if (jsResponse["code"].Value<int>() == 0)
                    {                        
                        // Here result is the show-info array itself, not a wrapper holding it at
                        // an index as in GetServerInfo.
                        GameClient.Client.Spree.UpdateSpreeShowInfos((Newtonsoft.Json.Linq.JArray)jsResponse["result"]);
                        if (ondone != null)
                        {
                            ondone(true);
                        }
                    }
                }
                else
                {
                    if (ondone != null)
                    {
                        ondone(false);
                    }
                    Debug.LogError("GetServerInfo request fail "
                        + callback.Success
                        + " "
                        + callback.CallBackType
                        + " content:"
                        + callback.content);
                }
            }
        });
    }

    /// <summary>
    /// Redeems an exchange code and passes ondone the server's code, or -1 when the request itself
    /// fails; unlike the other requests, it queues without checking connectivity.
    /// </summary>
    public static void GetChangeReward(bool isNeedWait, string exchangeCode, Action<int> ondone = null)
    {
        // With isNeedWait false this still calls ShowWaiting(false), which closes a spinner that
        // is already showing.
        ShowWaiting(isNeedWait);
        int code = -1;
        WebManager.Ins.AddItem(webItem = new WebItem()
        {
            A = "UseConvert",
            P = new Newtonsoft.Json.Linq.JArray(exchangeCode),
            M = "Convert",
            Callback = (callback) =>
            {
                Debug.LogError(string.Empty
                    + callback.Success
                    + " "
                    + callback.CallBackType
                    + " content:"
                    + callback.content);
                if (callback.CallBackType == CallBackTypeEnum.SUCCESS)
                {
                    var jsresponse = Newtonsoft.Json.Linq.JObject.Parse(callback.content);
                    // A non-zero code still reaches ondone, and RewardItems is left untouched.
                    code = jsresponse["code"].Value<int>();
                    if (code == 0)
                    {
                        // A successful redeem replaces RewardItems with a fresh list built from
                        // each result entry, and each entry is itself an array given to AwardItem.
                        UI.UIInfo.RewardItems = new System.Collections.Generic.List<GameClient.AwardItem>();
                        var results = (Newtonsoft.Json.Linq.JArray)jsresponse["result"];
                        for (int i = 0; i < results.Count; i++)
                        {
                            UI.UIInfo.RewardItems.Add(new GameClient.AwardItem((Newtonsoft.Json.Linq.JArray)results[i]));
                        }
                    }

                    // On success the spinner is hidden before ondone runs; on the failure path
                    // below, ondone runs first.
                    if (isNeedWait)
                    {
                        ShowWaiting(false);
                    }
                    if (ondone != null)
                    {
                        ondone(code);
                    }
                }
                else
                {
                    if (ondone != null)
                    {
                        ondone(code);
                    }
                    if (isNeedWait)
                    {
                        ShowWaiting(false);
                    }
                    Debug.LogError("GetServerInfo request fail "
                        + callback.Success
                        + " "
                        + callback.CallBackType
                        + " content:"
                        + callback.content);
                }
            }
        });
    }
}
