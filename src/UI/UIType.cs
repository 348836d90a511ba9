namespace UI
{
    /// <summary>
    /// None is 0, so an unassigned UIType matches none of the four UI kinds.
    /// </summary>
    public enum UIType
    {
        /// <summary>
        /// 无类型
        /// </summary>
        None,

        /// <summary>
        /// Tip UI
        /// </summary>
        Tip,

        /// <summary>
        /// Loading UI
        /// </summary>
        Load,

        /// <summary>
        /// Menu UI
        /// </summary>
        Menu,

        /// <summary>
        /// Dialog UI
        /// </summary>
        Dialog
    }
}
