namespace GameClient
{
    /// <summary>
    /// Column SkillData.Type. The shop lists sub-weapons as HeroSkill and the game counts them as HeroSubWeapon: one value.
    /// </summary>
    public enum SkillType
    {
        HeroSkill = 0,
        AssistantSkill = 1,
        EnemySkill = 2,
        MagicPropSkill = 3,
        HeroSubWeapon = HeroSkill,
    }
}
