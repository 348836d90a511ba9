/*
 * Exercises the shop board from an offline boot: buying and upgrading main weapons, the limit on
 * equipped sub weapons, buying heroes by click and by keys, the preview texture, and the magic
 * prop hints. OpenShop boots to the main menu, adds any extra coins and opens the shop. It returns
 * the boot's run value, which a later BootToMainMenu(run) reuses to check what a restart kept. Do
 * sends each command followed by half a second of run time, so each step's UI reaction finishes
 * before the next step.
 */
using System.Linq;
using GameClient;
using Host;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// extraCoins defaults to 0, so unless a test asks for more the player keeps the 500 coins
        /// the tests expect after boot.
        /// </summary>
        static string OpenShop(int extraCoins = 0)
        {
            string run = BootTests.BootToMainMenu();
            Client.Player.GetCoin(extraCoins);
            Session.Execute("click BtnShop");
            Session.Execute("run 1");
            return run;
        }

        static void Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Session.Execute(command);
                Session.Execute("run 0.5");
            }
        }

        [Fact]
        public void AWeaponIsRefusedWithTooFewCoinsThenBoughtAndStillOwnedAfterARestart()
        {
            string run = OpenShop();
            // The right arrow selects weapon 3001, which is still locked, so BtnUpgrade tries to
            // buy it. With only 500 coins the purchase is refused.
            WeaponData smg = Client.Weapon[3001];
            Do("key RightArrow", "click BtnUpgrade");
            Assert.False(smg.MyWeaponInfo.Unlocked);
            Assert.Equal(500, (int)Client.Player.Coin);
            Assert.Contains("美元不足", Session.Screen());

            // With 2500 coins the purchase goes through, and the coins return to 500, so it cost
            // 2000. The equip click then equips the weapon.
            Client.Player.GetCoin(2000);
            Do("click BtnUpgrade", "click WeaponDetail/BtnEquip");
            Assert.True(smg.MyWeaponInfo.Unlocked);
            Assert.Equal(500, (int)Client.Player.Coin);

            // Booting again on the same run reloads the save: the weapon is still equipped and the
            // coins are still 500.
            BootTests.BootToMainMenu(run);
            Assert.True(Client.Player.MyWeapons[3001].Equiped);
            Assert.Equal(500, (int)Client.Player.Coin);
        }

        [Fact]
        public void AnUpgradeCostsItsPriceAndRaisesTheWeaponButTheGamepadsEquipButtonDoesNotUpgrade()
        {
            OpenShop();
            WeaponInfo rifle = Client.Weapon[3005].MyWeaponInfo;
            // Price and damage are read before any input, so the upgrade's effect can be compared
            // against them.
            int price = rifle.UpgradePrice, damage = rifle.Damge;
            // The gamepad button is pressed first and must change neither coins nor level, so only
            // the later click accounts for any change.
            Do("key JoystickButton0");
            Assert.Equal(500, (int)Client.Player.Coin);
            Assert.Equal(1, rifle.Level);
            Do("click BtnUpgrade");
            // The coins drop by exactly the price read earlier, and the level goes from 1 to 2.
            Assert.Equal(500 - price, (int)Client.Player.Coin);
            Assert.Equal(2, rifle.Level);
            Assert.True(rifle.Damge > damage);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AFourthSubWeaponIsNotEquipped()
        {
            OpenShop(10000);
            Do("click TabSubWeapon");
            // Each pass selects the next sub weapon, buys it and tries to equip it, and the 10000
            // extra coins pay for all three. The count stays at three while the limit message
            // shows, so one equip attempt was refused.
            for (int i = 0; i < 3; i++)
                Do("key RightArrow", "click SubWeaponDetail/BtnBuy", "click SubWeaponDetail/BtnEquip");
            int equipped = Client.Player.MainHeroInfo.Skills.Count(s => s.Data.Type == SkillType.HeroSubWeapon);
            Assert.Equal(3, equipped);
            Assert.Contains("最多装备三种副武器", Session.Screen());
        }

        static string TopBarDiamonds()
        {
            // Reads the diamond text on the shop's TopBar, not on the main menu's TopBoard.
            return Session.FindActive("TopBar/Diamond").GetComponent<Text>().text;
        }

        [Fact]
        public void ABoughtHeroHasNoBuyButtonAndTheTopBarShowsTheDiamondsLeft()
        {
            OpenShop();
            Client.Player.GetDiamond(1000);
            // Hero list items are clones, so the third one is addressed with the #3 suffix. Buying
            // hero 8003 leaves 700 of the 1000 diamonds added.
            Do("click TabHero", "click SelectHeroListItem(Clone)#3", "click BtnBuy");
            Assert.True(Client.Player.MyHeros.ContainsKey(8003));
            Assert.Equal("700", TopBarDiamonds());
            // Once the hero is owned, no active BtnBuy remains anywhere on screen.
            Assert.Null(Session.FindActive("BtnBuy"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheArrowKeysWrapAroundTheHeroListAndConfirmBuysTheSelectedHeroOnce()
        {
            OpenShop();
            Client.Player.GetDiamond(1000);
            // From the first hero, one left arrow wraps round to the last hero in the list, whose
            // name must appear on screen.
            Do("click TabMagicWeapon", "click TabHero", "key LeftArrow");
            Assert.Contains("幽灵", Session.Screen());
            // Two more left arrows reach hero 8003. The first Return buys it and the second must
            // not buy it again, so the diamonds drop only once, to 700.
            Do("key LeftArrow", "key LeftArrow", "key Return", "key Return");
            Assert.True(Client.Player.MyHeros.ContainsKey(8003));
            Assert.Equal("700", TopBarDiamonds());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ClosingTheShopDestroysThePreviewsRenderTexture()
        {
            OpenShop();
            RawImage preview = Session.FindActive("ShopBoard/Preview").GetComponent<RawImage>();
            // The first texture is kept so the check below can see it was destroyed, because
            // Unity's == reports a destroyed object as null. Reopening the shop must give the
            // preview a new texture.
            UnityEngine.Texture first = preview.texture;
            Do("click TopBar/BtnBack", "click BtnShop");
            Assert.True(first == null);
            Assert.True(preview.texture != null);
        }

        [Fact]
        public void TheMagicPropHintsGoThroughBuyAndEquipAndAreSaved()
        {
            string run = OpenShop();
            Client.Player.GetDiamond(1000);
            // Selecting the second magic prop must show its buy hint.
            Do("click TabMagicWeapon", "click SelectSkillWeaponListItem(Clone)#2");
            Assert.NotNull(Session.FindActive("SkillWeapon/Buy"));
            // The first BtnEquip buys the prop, which takes the diamonds from 1000 to 900, and
            // moves the hint on to equip. The second click equips the prop and hides that hint.
            Do("click SkillWeaponDetail/BtnEquip");
            Assert.NotNull(Session.FindActive("SkillWeapon/Equip"));
            Assert.Equal("900", TopBarDiamonds());
            Do("click SkillWeaponDetail/BtnEquip");
            Assert.Null(Session.FindActive("SkillWeapon/Equip"));

            // After a restart on the same run, the saved hint step is 3004.
            BootTests.BootToMainMenu(run);
            Assert.Equal(3004, Client.Player.SkillWeaponStep);
        }
    }
}
