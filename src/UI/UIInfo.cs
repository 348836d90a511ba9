using System.Collections.Generic;
using GameClient;

namespace UI
{
    /// <summary>
    /// Values the boards and dialogs hand to each other: what a dialog shows is set here before it
    /// opens.
    /// </summary>
    public static class UIInfo
    {
        public static float BlackScreenShowTime;
        public static List<HintData> HintDatas;
        public static HeroData MurdererHeroData;
        public static List<AwardItem> RewardItems;
        public static CashData SelectBuyCash;
        public static IAPData SelectBuyDiamond;
        public static SpreeData SelectBuySpree;
        public static int SelectCPayItemID;
        /// <summary>
        /// Play time of the last survival game, as "mm:ss".
        /// </summary>
        public static string SurvivalTime;
        public static int SurvivalWaveCount;
        public static MapData SurviveMapdata;
        public static string TipDialogTxt;
        public static bool isRevive;
        public static bool showExchange;
    }
}
