namespace UI
{
    /// <summary>
    /// 窗体配置文件名
    /// </summary>
    public enum MenuName
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 场景背景框
        /// </summary>
        MenuBackGround,

        /// <summary>
        /// 头部面板
        /// </summary>
        TopMenuBoard,

        /// <summary>
        /// 底部面板
        /// </summary>
        BottomMenuBoard,

        /// <summary>
        /// 装备面板
        /// </summary>
        EquipmentBoard,

        /// <summary>
        /// 辅助武器面板
        /// </summary>
        SecondWeaponBoard,

        /// <summary>
        /// 法术武器面板
        /// </summary>
        MagicWeaponBoard,

        /// <summary>
        /// 游戏面板
        /// </summary>
        GameBoard,

        /// <summary>
        /// 主角面板
        /// </summary>
        HeroBoard,

        /// <summary>
        /// 队友武器面板
        /// </summary>
        AssistHeroWeaponBoard,

        /// <summary>
        /// 胜利面板
        /// </summary>
        VictoryBoard,

        /// <summary>
        /// 游戏失败界面
        /// </summary>
        GameFailureBoard,

        /// <summary>
        /// 地图
        /// </summary>
        MapBoard,

        /// <summary>
        /// 章节选择面板
        /// </summary>
        MapChaterMenuBoard,

        /// <summary>
        /// 游戏难度面板
        /// </summary>
        GameLevelInfoBoard,

        /// <summary>
        /// 宝箱
        /// </summary>
        TreasureBoard,

        /// <summary>
        /// 金币界面
        /// </summary>
        CoinBoard,

        /// <summary>
        /// 主页
        /// </summary>
        MainBoard,

        /// <summary>
        /// 游戏界面顶部
        /// </summary>
        GameTopBoard,

        /// <summary>
        /// 英雄装备
        /// </summary>
        HeroEquipmentBoard,

        /// <summary>
        /// 商店面板
        /// </summary>
        ShopBoard,

        /// <summary>
        /// 生存面板
        /// </summary>
        SurviveBoard,

        /// <summary>
        /// 花费金币面板
        /// </summary>
        PayMoneyBoard,

        /// <summary>
        /// 花费钻石面板
        /// </summary>
        PayDiamondBoard,

        /// <summary>
        /// 游戏内展示
        /// </summary>
        GameShowBoard,

        /// <summary>
        /// 章节
        /// </summary>
        ChapterOverBoard,


        /// <summary>
        /// 生存结算
        /// </summary>
        SurviveAccountBoard,
        /// <summary>
        /// Values come from position alone: SurviveFailureBoard is 27, after SurviveAccountBoard at
        /// 26. Inserting a member anywhere above it shifts it and every later entry up by one, so
        /// any number stored or sent elsewhere would then pick a different board. New entries added
        /// after PayBoard, which is 30, leave all existing values as they are.
        /// </summary>
        SurviveFailureBoard,

        /// <summary>
        /// 冒险打败结算面板
        /// </summary>
        GameClearanceBoard,

        /// <summary>
        /// 上边
        /// </summary>
        TopBoard,
        /// <summary>
        /// 购买界面
        /// </summary>
        PayBoard,
    }
}
