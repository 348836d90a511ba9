/*
 * Opens a TalkingDataGA analytics session for this component's lifetime and offers static methods
 * that game code calls to report events, charges and item use.
 */
using UnityEngine;
using GameClient;
public class TalkingDataAnalytics : MonoBehaviour {
	void Start () {
		// Unity runs Start once before this object's first frame, so the session opens with
		// SDKManager's app and channel IDs.
		TalkingDataGA.OnStart(SDKManager.GetTDAppID(),SDKManager.GetTDChannelID());
    }

    void OnDestroy()
    {
        // Ends the session opened in Start.
        TalkingDataGA.OnEnd();
    }
    
    public static void SetAccount()
    {
    }

    public static void SetEvent(string eventID)
    {

    }

    public static void BeginLevel(int _data)
    {

    }
    public static void FailLevel(int _data,bool isQuit = false)
    {

    }
    public static void CompletedLevel(int _data)
    {

    }

    public static void CurrencyRequest(string orderId, CostInfo costInfo)
    {
        
    }

    public static void CurrencySuccess(string orderId)
    {
        // Marks the charge for this order ID as successful.
        TDGAVirtualCurrency.OnChargeSuccess(orderId);

    }
    public static void CurrencyReward(int count, bool isGold, string reason)
    {
     }
    public static void ItemPurchase(string itemName, int count, CostInfo costInfo)
    {
    }

    public static void ItemPurchase(string itemName, int count, int costCount)
    {
    }
    public static void ItemUse(string itemName)
    {
        // Each call reports exactly one unit used.
        TDGAItem.OnUse(itemName, 1);
    }

}
