// Stand-in for the TalkingData analytics SDK: there is no analytics service here, so the calls
// do nothing.

public static class TalkingDataGA
{
    public static void OnStart(string appID, string channelId)
    {
    }

    public static void OnEnd()
    {
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeSuccess(string orderId)
    {
    }
}

public static class TDGAItem
{
    public static void OnUse(string item, int itemNumber)
    {
    }
}
