namespace Game
{
    /// <summary>
    /// What a door trigger does.
    /// </summary>
    public enum TriggerType
    {
        Open,
        Close,
    }
}
