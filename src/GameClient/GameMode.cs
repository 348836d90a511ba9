namespace GameClient
{
    /// <summary>
    /// Kind of game; the level JSON key "Gatetype" holds its number.
    /// </summary>
    public enum GameMode
    {
        Level = 0,
        Survival = 1,
        SurvivalTime = 2,
        Kill = 3,
        Time = 4,
        Test = 5,
    }
}
