namespace UI
{
    /// <summary>
    /// SavePoint is 0, so an unset revive type reads as SavePoint.
    /// </summary>
    public enum ReviveType
    {
        /// <summary>
        /// 复活到存档点
        /// </summary>
        SavePoint,

        /// <summary>
        /// 复活到当前位置
        /// </summary>
        CurrentPlace
    }
}
