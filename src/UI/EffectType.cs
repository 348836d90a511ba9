namespace UI
{
    /// <summary>
    /// 特效类型
    /// </summary>
    public enum EffectType
    {
        /// <summary>
        /// Effect_RedMate is 0, so an unset field of this type reads as Effect_RedMate.
        /// </summary>
        Effect_RedMate,

        Effect_BlackMate,

        Effect_RedWin,

        Effect_BlackWin,

        Effect_RedPoint,

        Effect_BlackPoint,

        Effect_RedTimeOut,

        Effect_BlackTimeOut,
    }
}
