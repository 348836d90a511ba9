namespace UI
{
    /// <summary>
    /// 帮助类型
    /// </summary>
    public enum HelpType
    {
        /// <summary>
        /// 对话框（左侧）
        /// </summary>
        StoryLeft,

        /// <summary>
        /// 对话框（右侧）
        /// </summary>
        StoryRight,

        /// <summary>
        /// 对话框
        /// </summary>
        Story,

        /// <summary>
        /// 点击提示
        /// </summary>
        Click_Guide,

        /// <summary>
        /// 商店使用说明
        /// </summary>
        ShopUseGuide,

        /// <summary>
        /// 游戏使用说明
        /// </summary>
        GameUseGuide,

        /// <summary>
        /// 空
        /// </summary>
        None
    }
}
