using System;

namespace UI
{
    /// <summary>
    /// 武器类型
    /// </summary>
    [Serializable]
    public enum WeaponType
    {
        /// <summary>
        /// 主武器类型
        /// </summary>
        MainWeapon,

        /// <summary>
        /// 辅助武器
        /// </summary>
        SecondaryWeapans,

        /// <summary>
        /// 法术武器
        /// </summary>
        Implement,

        /// <summary>
        /// 英雄
        /// </summary>
        Hero,
    }
}
