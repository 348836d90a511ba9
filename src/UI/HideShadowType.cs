namespace UI
{
    /// <summary>
    /// 隐藏阴影的原因类型
    /// </summary>
    public enum HideShadowType
    {
        /// <summary>
        /// 关卡条目点击
        /// </summary>
        playerLevel,

        /// <summary>
        /// 通关每一个章节
        /// </summary>
        PassLevel
    }
}
