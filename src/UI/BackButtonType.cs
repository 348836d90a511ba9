namespace UI
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches neither member.
    /// </summary>
    public enum BackButtonType
    {
        /// <summary>
        /// 返回上一步
        /// </summary>
        Back = 1,

        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        CloseDialog
    }
}
