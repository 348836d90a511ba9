namespace Game
{
    /// <summary>
    /// Where a skill is spawned.
    /// </summary>
    public enum SkillSpawnPosition
    {
        User,
        Target,
        MountPoint,
        Given,
    }
}
