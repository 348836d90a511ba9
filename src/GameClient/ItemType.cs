namespace GameClient
{
    /// <summary>
    /// Column ItemData.Type; the save keys fragments by member name.
    /// </summary>
    public enum ItemType
    {
        Coin = 0,
        Diamond = 1,
        MainWeapon = 2,
        SubWeapon = 3,
        MagicWeapon = 4,
        Buff = 5,
        Fragment1 = 6,
        Fragment2 = 7,
        Fragment3 = 8,
        Fragment4 = 9,
        Fragment5 = 10,
    }
}
