namespace UI
{
    /// <summary>
    /// 窗体配置文件名
    /// </summary>
    public enum HelpName
    {
        /// <summary>
        /// 左边对白框
        /// </summary>
        StoryLeftDialog,

        /// <summary>
        /// 右边对白框
        /// </summary>
        StoryRightDialog,

        /// <summary>
        /// 对白框
        /// </summary>
        StoryDialog,

        /// <summary>
        /// 引导黑洞
        /// </summary>
        DarkHole,

        /// <summary>
        /// 防止点击屏幕
        /// </summary>
        TouchShield,

        /// <summary>
        /// 允许点击空间
        /// </summary>
        TouchArea,

        /// <summary>
        /// 商店使用说明
        /// </summary>
        ShopBoardUseGuide,

        /// <summary>
        /// 游戏内使用说明
        /// </summary>
        GameBoardUseGuide,

        /// <summary>
        /// 空
        /// </summary>
        None
    }
}
