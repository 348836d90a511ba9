namespace UI
{
    /// <summary>
    /// None is 0, so an unset tip type reads as None.
    /// </summary>
    public enum TipType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 文字提示
        /// </summary>
        Notice,

        /// <summary>
        /// 等待界面
        /// </summary>
        Waiting,

        /// <summary>
        /// Logo
        /// </summary>
        Logo
    }
}
