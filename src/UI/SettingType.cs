/*
 * Two settings: Set_Music at 0 and Set_Sound at 1.
 */
using UnityEngine;

namespace UI
{
    public enum SettingType
    {
        Set_Music,

        Set_Sound,
    }
}
