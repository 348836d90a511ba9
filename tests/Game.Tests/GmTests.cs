/*
 * Drives the debug bar's windows by their button labels after a boot to the main menu, then checks
 * what they change on the player: coins, experience, level and the first-play flag.
 */
using GameClient;
using Host;
using Xunit;

namespace Game.Tests
{
    public class GmTests
    {
        [Fact]
        public void ThePlayerWindowAddsCoins()
        {
            BootTests.BootToMainMenu();
            ClientGUI.Ins.ShowBar = true;
            Session.Execute("click 玩家");
            Session.Execute("click +1k");
            // A first save holds 500 coins, so the +1k button gives 500 + 1000 = 1500.
            Assert.Equal(1500, (int)Client.Player.Coin);
            Session.Execute("run 0.02");
            Assert.Contains("[GUI] 美元 1500", Session.Screen());
        }

        [Fact]
        public void TheResetWindowRestoresTheFirstSave()
        {
            BootTests.BootToMainMenu();
            ClientGUI.Ins.ShowBar = true;
            Client.Player.GetCoin(700);
            Client.Player.GetExp(10);
            Session.Execute("click 重置");
            Session.Execute("click 重置账号");
            // 500 + 700 = 1200 coins before the reset, so 500 here shows the reset, not an
            // unchanged value.
            Assert.Equal(500, (int)Client.Player.Coin);
            Assert.Equal(0, Client.Player.Exp);
            Assert.Equal(1, Client.Player.Level);
            Assert.True(Client.Player.PlayFirstTime);
        }
    }
}
