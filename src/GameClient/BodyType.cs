namespace GameClient
{
    /// <summary>
    /// Column HeroData.BodyType: picks the hit reaction and effects.
    /// </summary>
    public enum BodyType
    {
        Animal = 0,
        Stone = 1,
        Soul = 2,
    }
}
