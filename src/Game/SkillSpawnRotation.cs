namespace Game
{
    /// <summary>
    /// How a spawned skill is turned.
    /// </summary>
    public enum SkillSpawnRotation
    {
        LookAtTarget,
        User,
        MountPoint,
        Given,
    }
}
