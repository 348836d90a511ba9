namespace Game
{
    /// <summary>
    /// Skill arguments, read from SkillData Arg1..Arg5 in this order; Damage first and BuffValue last.
    /// </summary>
    public enum SkillArgsType
    {
        Damage,
        ContinueTime,
        Interval,
        CritRate,
        BuffValue,
    }
}
