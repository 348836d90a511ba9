namespace UI
{
    /// <summary>
    /// 窗体配置文件名称
    /// </summary>
    public enum DialogName
    {
        /// <summary>
        /// 空
        /// </summary>
        None,

        /// <summary>
        /// 对话背景框
        /// </summary>
        DialogBackGround,

        /// <summary>
        /// 游戏失败界面
        /// </summary>
        GameFailureDialog,

        /// <summary>
        /// 战斗中的背景框
        /// </summary>
        BackgroundDialog,

        /// <summary>
        /// 游戏暂停
        /// </summary>
        GamepauseDialog,

        /// <summary>
        /// 金币兑换
        /// </summary>
        ChangeCoinBoard,

        /// <summary>
        /// 奖励
        /// </summary>
        AwardDialog,

        /// <summary>
        /// 游戏设置界面
        /// </summary>
        SettingDialog,

        /// <summary>
        /// 玩家信息界面
        /// </summary>
        AssistantDialog,

        /// <summary>
        /// 是否消耗金币购买声望
        /// </summary>
        CheckIsBuyMoneyDialog,

        /// <summary>
        /// 是否消耗钻石购买声望
        /// </summary>
        CheckIsBuyDiamondDialog,

        /// <summary>
        /// 是否打开商店
        /// </summary>
        IsOpenShopBoardDialog,

        /// <summary>
        /// 是否消耗钻石复活
        /// </summary>
        CheckIsReviceDialog,

        /// <summary>
        /// 是否消耗钻石购买声望
        /// </summary>
        CheckIsBuySpreeDialog,

        /// <summary>
        /// 兑换的奖励
        /// </summary>
        ExchangeDialog,

        /// <summary>
        /// 购买等待
        /// </summary>
        BuyWaitDialog,

        /// <summary>
        /// 退出游戏
        /// </summary>
        ExitDialog,

        /// <summary>
        /// 网络等待
        /// </summary>
        NetworkWaitingDialog,

        /// <summary>
        /// 通用提示
        /// </summary>
        CommonTipDialog,

        /// <summary>
        /// 声望界面
        /// </summary>
        SpreeDialog,

        /// <summary>
        /// 购买声望成功
        /// </summary>
        BuySpreeSuccessDialog,

        /// <summary>
        /// 关于界面
        /// </summary>
        AboutDialog,
    }
}
