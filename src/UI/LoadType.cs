namespace UI
{
    /// <summary>
    /// 加载方式
    /// </summary>
    public enum LoadType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 加载带进度条
        /// </summary>
        LoadingBar = 3,

        /// <summary>
        /// 加载界面
        /// </summary>
        Loading,

        /// <summary>
        /// 加载场景
        /// </summary>
        LoadScene,

        /// <summary>
        /// 加载黑屏
        /// </summary>
        BlackScreen,

        /// <summary>
        /// 加载资源界面
        /// </summary>
        LoadingResource,

        /// <summary>
        /// 加载蒙板
        /// </summary>
        BlackMask
    }
}
