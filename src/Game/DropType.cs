namespace Game
{
    /// <summary>
    /// What a story trigger drops; each value is the ID of its ItemData row.
    /// </summary>
    public enum DropType
    {
        Coin_100 = 1001,
    }
}
