namespace GameClient
{
    /// <summary>
    /// Rank of a monster; each value is the ID of its EliteData row. Above Agility a monster gets the elite bonus.
    /// </summary>
    public enum EliteType
    {
        Normal = 100,
        Monster = 101,
        Agility = 102,
        Elite = 103,
        Boss = 104,
    }
}
