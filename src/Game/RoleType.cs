namespace Game
{
    /// <summary>
    /// Role of a character. Code gives heroes Hero and tests the player as Player or Man: one value.
    /// </summary>
    public enum RoleType
    {
        Hero,
        Player = Hero,
        Man = Hero,
        Monster,
        Boss,
        SubWeapon,
        DestructiveObject,
    }
}
