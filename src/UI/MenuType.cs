using System;

namespace UI
{
    [Serializable]
    /// <summary>
    /// 窗体类型
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// 无类型
        /// </summary>
        None,

        /// <summary>
        /// 主菜单
        /// </summary>
        Main,

        /// <summary>
        /// 辅助英雄
        /// </summary>
        AssistHero,

        /// <summary>
        /// 地图
        /// </summary>
        Map,

        /// <summary>
        /// 挑选宝箱
        /// </summary>
        Treasure,

        /// <summary>
        /// 生存模式
        /// </summary>
        Survival,

        /// <summary>
        /// 游戏胜利
        /// </summary>
        Victory,

        /// <summary>
        /// 游戏失败
        /// </summary>
        GameFailure,

        /// <summary>
        /// 游戏UI
        /// </summary>
        Game,

        /// <summary>
        /// 基础装备挑选
        /// </summary>
        Equipment,

        /// <summary>
        /// 英雄武器挑选
        /// </summary>
        HeroEquipment,

        /// <summary>
        /// 商店
        /// </summary>
        Shop,

        /// <summary>
        /// Back takes 12 from its position among the screen types, with Shop at 11 before it.
        /// </summary>
        Back,

        /// <summary>
        /// 商店武器购买
        /// </summary>
        ShopWeaponBuy,


        /// <summary>
        /// PayCoin is 14 and PayDemoind 15; member order alone fixes both values.
        /// </summary>
        PayCoin,

        PayDemoind,

        /// <summary>
        /// boss展示面板
        /// </summary>
        BossShow,

        /// <summary>
        /// 章节结束
        /// </summary>
        ChapterOver,

        /// <summary>
        /// 生存死亡面板
        /// </summary>
        SurviveAccount,

        /// <summary>
        /// 生存失败面板
        /// </summary>
        SurviveFailure,

        /// <summary>
        /// 冒险通关面板
        /// </summary>
        GameClearance,
        /// <summary>
        /// Top is 21 and Pay 22; inserting a member above them shifts both.
        /// </summary>
        Top,
        /// <summary>
        /// 购买界面
        /// </summary>
        Pay,
    }
}
