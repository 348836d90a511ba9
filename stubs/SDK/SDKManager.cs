// Stand-in for the phone platform's SDK bridge (SDKManager): returns settable values and logs the platform actions.
using UnityEngine;

/// <summary>
/// The game's bridge to the platform SDK. Nothing reaches a platform: the ids, the network state
/// and the review flag come from the public static settings below (defaults 0, offline, not in
/// review, empty TalkingData ids), which a start or a test may set before the game asks.
/// </summary>
public static class SDKManager
{
    public static int ChannelId = 0;
    public static int VersionId = 0;
    public static int ProvinceId = 0;
    public static int CityId = 0;
    public static int NetworkId = 0;
    public static bool NetworkConnected = false;
    public static bool ReviewGame = false;
    public static string TDAppID = "";
    public static string TDChannelID = "";

    public static int GetChannelId()
    {
        return ChannelId;
    }

    public static int GetVersionId()
    {
        return VersionId;
    }

    public static int GetProvinceId()
    {
        return ProvinceId;
    }

    public static int GetCityId()
    {
        return CityId;
    }

    public static int GetNetworkID()
    {
        return NetworkId;
    }

    public static bool isNetworkConnected()
    {
        return NetworkConnected;
    }

    /// <summary>
    /// True while the build is under store review; the main menu then shows About and More.
    /// </summary>
    public static bool IsReviewGame()
    {
        return ReviewGame;
    }

    public static string GetTDAppID()
    {
        return TDAppID ?? "";
    }

    public static string GetTDChannelID()
    {
        return TDChannelID ?? "";
    }

    /// <summary>
    /// The platform asks the player to confirm leaving in its own dialog; here the question is
    /// logged and left unanswered.
    /// </summary>
    public static void DoConfimExit()
    {
        Debug.Log("[SDKManager] DoConfimExit: leave the game? (the platform's confirm dialog)");
    }

    public static void ExitGame()
    {
        Debug.Log("[SDKManager] ExitGame");
    }

    public static void MoreGame()
    {
        Debug.Log("[SDKManager] MoreGame");
    }
}
