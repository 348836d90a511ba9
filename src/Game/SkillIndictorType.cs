namespace Game
{
    /// <summary>
    /// Shape of the indicator shown before a skill lands.
    /// </summary>
    public enum SkillIndictorType
    {
        None,
        Circle,
        Line,
        Fan,
    }
}
