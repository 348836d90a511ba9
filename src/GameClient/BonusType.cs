namespace GameClient
{
    /// <summary>
    /// Column Dribble.Type: the kind of combo bonus.
    /// </summary>
    public enum BonusType
    {
    }
}
