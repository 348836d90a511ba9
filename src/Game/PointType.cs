namespace Game
{
    /// <summary>
    /// Kind of spawn point.
    /// </summary>
    public enum PointType
    {
        Hero,
        Boss,
        Monster,
    }
}
