namespace Game
{
    /// <summary>
    /// Side of a character: heroes are Team1, monsters Team2.
    /// </summary>
    public enum CharacterTeam
    {
        Ally,
        Team1,
        Team2,
    }
}
