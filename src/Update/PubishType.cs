namespace Update
{
    /// <summary>
    /// 打包类型
    /// </summary>
    public enum PubishType
    {
        /// <summary>
        /// 本地打包
        /// 开启编辑器日志输出
        /// </summary>
        UpdateDebug,

        /// <summary>
        /// 正式版本
        /// 不具备编辑器日志输出
        /// </summary>
        Debug,

        /// <summary>
        /// 更新包（DEBUG）
        /// </summary>
        ResUpdate,

        /// <summary>
        /// 小包编辑器下载
        /// </summary>
        SamllEditor,

        /// <summary>
        /// 大包编辑器下载
        /// </summary>
        BigEditor
    }
}
