namespace GameClient
{
    /// <summary>
    /// Column HeroData.Type.
    /// </summary>
    public enum HeroType
    {
        MainHero = 0,
        Monster = 1,
    }
}
