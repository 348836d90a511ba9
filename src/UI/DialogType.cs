namespace UI
{
    /// <summary>
    /// 窗体类型
    /// </summary>
    public enum DialogType
    {
        /// <summary>
        /// 无类型
        /// </summary>
        None,

        /// <summary>
        /// 游戏暂停
        /// </summary>
        Pause,

        /// <summary>
        /// 游戏结算
        /// </summary>
        GameOver,

        /// <summary>
        /// 游戏设置
        /// </summary>
        GameSetting,

        /// <summary>
        /// 武器页面
        /// </summary>
        WeaponList,

        /// <summary>
        /// 辅助武器
        /// </summary>
        AssistWeaponList,

        /// <summary>
        /// 法术武器
        /// </summary>
        MagicWeaponList,

        /// <summary>
        /// 游戏难度
        /// </summary>
        GameLevelInfo,

        /// <summary>
        /// 游戏失败
        /// </summary>
        GameFailure,

        /// <summary>
        /// 辅助按钮
        /// </summary>
        SubweaponButton,

        /// <summary>
        /// 法术按钮
        /// </summary>
        SKillWeaponButton,

        /// <summary>
        /// 游戏设置
        /// </summary>
        Setting,

        /// <summary>
        /// 辅助
        /// </summary>
        Assistant,

        /// <summary>
        /// 队友
        /// </summary>
        Teammate,

        /// <summary>
        /// 砸蛋钱币
        /// </summary>
        CheckIsBuyMoney,

        /// <summary>
        /// 砸蛋钻石
        /// </summary>
        CheckIsBuyDiamond,

        /// <summary>
        /// 打开商城
        /// </summary>
        IsOpenShop,

        /// <summary>
        /// 复活
        /// </summary>
        CheckIsRevice,

        /// <summary>
        /// 兑换
        /// </summary>
        ExchangeReward,

        /// <summary>
        /// 购买等待界面
        /// </summary>
        BuyWait,

        /// <summary>
        /// 退出游戏
        /// </summary>
        Exit,

        /// <summary>
        /// 网络等待
        /// </summary>
        NetworkWaiting,


        /// <summary>
        /// 购买声望
        /// </summary>
        CheckIsBuySpree,

        /// <summary>
        /// 通用提示
        /// </summary>
        CommonTip,

        /// <summary>
        /// 声望
        /// </summary>
        Spree,

        /// <summary>
        /// 购买声望成功
        /// </summary>
        BuySpreeSuccess,

        /// <summary>
        /// 关于界面
        /// </summary>
        About,
    }
}
