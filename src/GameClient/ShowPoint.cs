namespace GameClient
{
    /// <summary>
    /// Points of the game where a gift pack may be offered.
    /// </summary>
    public enum ShowPoint
    {
        EnterGame,
        Survival,
        MainMenu,
        GameModStart,
        BossLevelStart,
        BossClear,
        ArmSupply,
    }
}
