/*
 * Story script for one level that keeps StoryBase's event handling and changes only the boss
 * entrance. After spawn it waits 2.5 s, stops the heroes, hides the menus and has the boss use
 * skill 1. It freezes the animator 3.5 s later while the boss show panel is up, and after 5 s more
 * returns to the game menu with the saved speed.
 */
using DG.Tweening;
using Game;
using System.Collections.Generic;
using System.Collections;
using UI;
using UnityEngine;

namespace GameClient
{
    public class Level7024Story : StoryBase
    {
        protected override EventEnum[] EventEnums //事件响应设置
        {
            get
            {
                return new EventEnum[]
                {
                    EventEnum.Game_Start,
                    EventEnum.Game_Stroy_Triggered,
                    EventEnum.Game_Boss_PostSpawned,
                    EventEnum.Game_Boss_PreSpawn,
                    EventEnum.Game_Enter_Area,
                    EventEnum.Game_Area_End,
                };
            }
        }

        public override float BossPostSpawnTime//Boss生成后暂停游戏时间
        {
            get { return 7; }
        }

        /// <summary>
        /// Animator speed read at the start of OnBossPostSpawn and put back when the panel closes.
        /// </summary>
        private float speed;

        protected override IEnumerator OnBossPostSpawn(CharacterBase characterBase)
        {
            speed = characterBase.characterState.animator.speed;
            yield return new WaitForSeconds(2.5f);
            GameManager.Ins.GetGameMode<GameLevelMode>().StopAllHero();
            MainUIController.Instance.Show(MenuType.None);
            characterBase.characterSkill.UseSkill(1);
            yield return new WaitForSeconds(3.5f);
            characterBase.characterState.animator.speed = 0;
            MainUIController.Instance.Show(MenuType.BossShow);
            GameShowBoard.Ins.UpdateInfo(characterBase.characterHealth.HeroInfo.Data);
            yield return new WaitForSeconds(5);
            MainUIController.Instance.Show(MenuType.Game);
            characterBase.characterState.animator.speed = speed;
            yield return null;
        }

    }
}
