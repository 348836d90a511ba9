/*
 * Declares AudioName, numbered in declaration order from None at 0 to Audio_LevelClear at 16, and
 * AudioState.
 */
namespace UI
{
    public enum AudioName
    {
        None,

        Aduio_Unlock,

        Audio_Button_Close,

        Audio_Buy,

        Audio_CommonButton,

        Audio_Dead,

        Audio_Error,

        Audio_Game_Pause,

        Audio_Weapon_Equip,

        Audio_Weapon_LevelUp,

        Audio_BossShow,

        Music_Menu,

        Music_Game1,

        Music_Game2,

        Audion_UnEquip,

        Audio_LessBlood,

        Audio_LevelClear
    }

    /// <summary>
    /// Stop is 0, so a default-initialized AudioState reads as Stop.
    /// </summary>
    public enum AudioState
    {
        Stop,

        Play,

        Pause
    }
}
