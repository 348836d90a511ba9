using System;
namespace UI
{
    [Serializable]
    /// <summary>
    /// 窗体配置文件名
    /// </summary>
    public enum ListItemName
    {
        /// <summary>
        /// None is 0, so an unassigned item name reads as None.
        /// </summary>
        None,

        /// <summary>
        /// 主武器条目
        /// </summary>
        MainWeaponItem,

        /// <summary>
        /// 辅助武器条目
        /// </summary>
        AssistWeaponItem,

        /// <summary>
        /// 法术武器条目
        /// </summary>
        MagicWeaponItem,
    }
}
