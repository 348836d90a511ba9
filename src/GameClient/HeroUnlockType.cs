namespace GameClient
{
    /// <summary>
    /// Column HeroData.UnlockType: how a hero is unlocked.
    /// </summary>
    public enum HeroUnlockType
    {
        None = 0,
        Coin = 1,
        Diamond = 2,
        Story = 3,
        Survial = 4,
    }
}
