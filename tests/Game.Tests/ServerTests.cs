/*
 * Drives the client through an online boot against the session's server and checks what the
 * server's answers control: the exchange and revive switches, the pack offer and its cancel path,
 * unpaid and paid pack purchases, exchange codes, and the retry message shown when the server is
 * gone. Each test starts from BootTests.BootToMainMenu(online: true) and then sends text commands
 * through Session.Execute. A "run" command follows each click so the UI can react before its state
 * is asserted. Three of the five tests first close the offer that the boot opens, so that later
 * clicks reach the main menu.
 */
using Game;
using GameClient;
using Host;
using UI;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ServerTests
    {
        [Fact]
        public void BootAppliesTheServerSwitchesAndOffersAPackThatCancelCloses()
        {
            // The switches are read straight after the boot, before any input, so the boot itself
            // must set them.
            BootTests.BootToMainMenu(online: true);
            Assert.True(UIInfo.showExchange);
            Assert.True(UIInfo.isRevive);
            Assert.True(Client.Spree.ShouldConfirm);
            Assert.Equal(DialogType.Spree, MainUIController.Instance.CurrentDialogType);
            Assert.Contains("新手礼包", Session.Screen());

            // Cancelling closes the offer without buying anything. Half a second of run time lets
            // the dialog close before its type is read.
            Session.Execute("click BtnCancel");
            Session.Execute("run 0.5");
            Assert.Equal(DialogType.None, MainUIController.Instance.CurrentDialogType);
        }

        [Fact]
        public void AnUnpaidPackGrantsNothingAndAPaidOneGrantsItsContents()
        {
            BootTests.BootToMainMenu(online: true);
            // No paid answer is queued yet, so this purchase fails. Coins stay at the boot's 500,
            // diamonds stay at 0, and a common tip replaces the offer.
            Session.Execute("click BtnBuy");
            Session.Execute("run 0.5");
            Assert.Equal(500, (int)Client.Player.Coin);
            Assert.Equal(0, (int)Client.Player.Diamond);
            Assert.Equal(DialogType.CommonTip, MainUIController.Instance.CurrentDialogType);

            // Closing the failure tip closes the offer too.
            Session.Execute("key Escape");
            Session.Execute("run 0.5");
            Assert.Equal(DialogType.None, MainUIController.Instance.CurrentDialogType);
            // The offer is gone once the tip closes, so it is brought back by signalling the
            // enter-game show point. AnswerNextPaid is queued before the click, so the billing
            // request that follows comes back as paid.
            Client.Spree.OnArriveShowPoint(ShowPoint.EnterGame);
            BillingManager.instance.AnswerNextPaid();
            Session.Execute("click BtnBuy");
            Session.Execute("run 0.5");
            // The paid pack takes coins from 500 to 5500 and diamonds from 0 to 100.
            Assert.Equal(5500, (int)Client.Player.Coin);
            Assert.Equal(100, (int)Client.Player.Diamond);
            Assert.Equal(DialogType.BuySpreeSuccess, MainUIController.Instance.CurrentDialogType);
        }

        [Fact]
        public void AnExchangeCodeGivesItsRewardOnceAndAWrongOneIsRefused()
        {
            BootTests.BootToMainMenu(online: true);
            MainUIController.Instance.CloseDialogButton();
            // Codes and expected messages pair up by index. The unknown code is refused, the first
            // WELCOME is accepted, and the second WELCOME is refused as already used.
            string[] codes = { "NOSUCHCODE", "WELCOME", "WELCOME" };
            string[] messages = { "兑换码错误，请重新输入！", "购买成功", "该兑换码已被使用，请重新输入！" };
            for (int i = 0; i < codes.Length; i++)
            {
                Session.Execute("click BtnReward");
                Session.Execute("type Code " + codes[i]);
                Session.Execute("click BtnGetExChange");
                Session.Execute("run 0.5");
                Assert.Contains(messages[i], Session.Screen());
                // Leaves the reward panel so that the next round opens it again with BtnReward.
                MainUIController.Instance.MenuBackButton();
            }
            // Only the one accepted code pays out, so the diamonds go from 0 to 50, and the top
            // board text must show the same value.
            Assert.Equal(50, (int)Client.Player.Diamond);
            Assert.Equal("50", Session.FindActive("TopBoard/Diamond").GetComponent<Text>().text);
        }

        [Fact]
        public void PacksAreOfferedInTheShopAtAGamesStartAndAtEveryThirdSurvivalWave()
        {
            BootTests.BootToMainMenu(online: true);
            MainUIController.Instance.CloseDialogButton();
            // Opening the shop is one of the show points, so the offer appears again here.
            Session.Execute("click BtnShop");
            Session.Execute("run 1");
            Assert.Equal(DialogType.Spree, MainUIController.Instance.CurrentDialogType);
            MainUIController.Instance.CloseDialogButton();
            Session.Execute("click TopBar/BtnBack");
            MainUIController.Instance.CloseDialogButton();

            // Starting survival is another show point, so the offer appears at once.
            ModeTests.StartSurvival();
            Assert.Equal(DialogType.Spree, MainUIController.Instance.CurrentDialogType);
            Session.Execute("click BtnCancel");
            Session.Execute("run 0.5");
            // The walks and waits let each wave start before ClearRound kills it. After the second
            // cleared wave the offer appears again, and the game stays stopped until the offer is
            // cancelled.
            ModeTests.WalkForward(1.5f);
            ModeTests.ClearRound();
            ModeTests.WalkForward(3f);
            Session.Execute("run 1");
            ModeTests.WalkForward(1.5f);
            Session.Execute("run 2");
            ModeTests.ClearRound();
            Assert.Equal(DialogType.Spree, MainUIController.Instance.CurrentDialogType);
            Assert.False(GameManager.GameStarted);
            Session.Execute("click BtnCancel");
            Session.Execute("run 0.5");
            Assert.True(GameManager.GameStarted);
        }

        [Fact]
        public void AnExchangeCodeWhileTheServerIsDownAsksToTryAgain()
        {
            BootTests.BootToMainMenu(online: true);
            MainUIController.Instance.CloseDialogButton();
            // Disposing the session's server makes the exchange request fail, so the client shows
            // its retry message instead of a verdict on the code.
            Session.Server.Dispose();
            Session.Execute("click BtnReward");
            Session.Execute("type Code WELCOME");
            Session.Execute("click BtnGetExChange");
            Session.Execute("run 0.5");
            Assert.Contains("请求失败，请重新尝试", Session.Screen());
        }
    }
}
