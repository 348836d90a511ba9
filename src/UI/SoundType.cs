namespace UI
{
    /// <summary>
    /// 声音类型
    /// </summary>
    public enum SoundType
    {
        /// <summary>
        /// 背景音乐
        /// </summary>
        Music,

        /// <summary>
        /// 音效
        /// </summary>
        Sound
    }
}
