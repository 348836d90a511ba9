namespace Game
{
    /// <summary>
    /// Named points of a character where effects and skills are attached.
    /// </summary>
    public enum MountPointType
    {
        Foot,
        Body,
        Head,
        Custom1,
        Custom2,
    }
}
