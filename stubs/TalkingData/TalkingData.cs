// Stand-in for the TalkingData analytics SDK: there is no analytics service here, so the calls
// are only recorded, in order, in Calls; nothing is read back.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static readonly List<string> Calls = new List<string>();

    public static void OnStart(string appID, string channelId)
    {
        Calls.Add("OnStart " + appID + " " + channelId);
    }

    public static void OnEnd()
    {
        Calls.Add("OnEnd");
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeSuccess(string orderId)
    {
        TalkingDataGA.Calls.Add("OnChargeSuccess " + orderId);
    }
}

public static class TDGAItem
{
    public static void OnUse(string item, int itemNumber)
    {
        TalkingDataGA.Calls.Add("OnUse " + item + " " + itemNumber);
    }
}
