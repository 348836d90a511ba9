using System;

namespace UI
{
    /// <summary>
    /// After the explicit 0 and 1, numbering continues: shop is 2 and setting is 3.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 窗体配置文件名
    /// </summary>
    public enum MainButtonType
    {

        /// <summary>
        /// 冒险
        /// </summary>
        adventure = 0,

        /// <summary>
        ///生存
        /// </summary>
        survive = 1,

        /// <summary>
        /// 商店
        /// </summary>
        shop,

        /// <summary>
        /// 设置
        /// </summary>
        setting,
    }

}
