/*
 * Checks the menu controller's stack of menus and dialogs, the boards' show and fade-out timing,
 * and the music switch and volume slider on the settings board, each after a fresh boot to the
 * main menu.
 */
using Host;
using UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        [Fact]
        public void BackClosesTheTopDialogFirstThenGoesBackOneMenu()
        {
            BootTests.BootToMainMenu();
            MainUIController ui = MainUIController.Instance;
            ui.Show(MenuType.Top);
            // About and then Setting open two dialogs stacked over the Top menu, with Setting on
            // top.
            ui.Show(DialogType.About);
            ui.Show(DialogType.Setting);
            Assert.Equal(DialogType.Setting, ui.CurrentDialogType);

            // Each back first pops the top dialog; only with no dialog left does it leave Top for
            // Main.
            Session.Execute("click TopBoard/BtnBack");
            Assert.Equal(DialogType.About, ui.CurrentDialogType);
            Assert.Equal(MenuType.Top, ui.CurrentMenuType);
            ui.MenuBackButton();
            Assert.Equal(DialogType.None, ui.CurrentDialogType);
            Assert.Equal(MenuType.Top, ui.CurrentMenuType);
            ui.MenuBackButton();
            Assert.Equal(MenuType.Main, ui.CurrentMenuType);
            Assert.True(MainBoard.Instance.gameObject.activeInHierarchy);
        }

        [Fact]
        public void ABoardIsAwakeAndEnabledWhenShowReturns()
        {
            BootTests.BootToMainMenu();
            // No run follows Show, so the board and its back button must already be active on
            // return and the main board already hidden.
            MainUIController.Instance.Show(MenuType.Top);
            Assert.True(TopBoard.Ins.gameObject.activeInHierarchy);
            Assert.True(TopBoard.Ins.BtnBack.activeSelf);
            Assert.False(MainBoard.Instance.gameObject.activeInHierarchy);
        }

        [Fact]
        public void ABoardHidesWhenItsFadeOutTweenCompletes()
        {
            BootTests.BootToMainMenu();
            GameObject adventure = MainBoard.Instance.Adventure.gameObject;
            Session.Execute("click BtnSetting");
            // Right after the click the adventure board is still active beside the settings board;
            // it hides only when its fade-out ends, within 0.6 s.
            Assert.True(adventure.activeSelf);
            Assert.True(MainBoard.Instance.Setting.gameObject.activeSelf);
            Session.Execute("run 0.6");
            Assert.False(adventure.activeSelf);
        }

        [Fact]
        public void TheMusicSwitchPausesAndPlaysTheMusicAndShowsItsState()
        {
            BootTests.BootToMainMenu();
            Session.Execute("click BtnSetting");
            Session.Execute("click Music");
            Assert.False(AudioController.Instance.MusicSource.isPlaying);
            // The label in the screen dump flips with each press, alongside the music pausing and
            // playing.
            Assert.Contains("Label: \"开\"", Session.Screen());
            Session.Execute("click Music");
            Assert.True(AudioController.Instance.MusicSource.isPlaying);
            Assert.Contains("Label: \"关\"", Session.Screen());
        }

        [Fact]
        public void TheMusicSliderSetsTheVolumeKeptAtTheNextStart()
        {
            string run = BootTests.BootToMainMenu();
            Session.Execute("click BtnSetting");
            Session.Execute("type MusicVolume 0.3");
            Assert.Equal(0.3f, AudioController.Instance.MusicSource.volume);
            BootTests.BootToMainMenu(run);
            Assert.Equal(0.3f, AudioController.Instance.MusicSource.volume);
        }
    }
}
