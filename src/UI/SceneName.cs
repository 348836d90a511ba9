namespace UI
{
    /// <summary>
    /// 场景名字类型
    /// </summary>
    public enum SceneName
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// The explicit 1 equals the implicit value; MenuBGScene is 2 and EmptyScene 3.
        /// </summary>
        MenuScene = 1,

        MenuBGScene,

        EmptyScene,

        /// <summary>
        /// The opening cut-scene, played once the client is ready (Client.PlayCG).
        /// </summary>
        CGScene
    }
}
