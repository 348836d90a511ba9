namespace Game
{
    /// <summary>
    /// The six slots a skill's effects register in, 0 to 5.
    /// </summary>
    public enum SkillAffectIndex
    {
        Index0,
        Index1,
        Index2,
        Index3,
        Index4,
        Index5,
    }
}
