namespace UI
{
    /// <summary>
    /// Retry is 0, so an unset back type reads as Retry, not Back.
    /// </summary>
    public enum UIBackType
    {
        /// <summary>
        /// 重新主界面
        /// </summary>
        Retry,

        /// <summary>
        /// 进入下一个场景
        /// </summary>
        Next,

        /// <summary>
        /// 返回
        /// </summary>
        Back,

        /// <summary>
        /// 返回到主场景
        /// </summary>
        Main
    }
}
