/*
 * Story script for one level. Area entry and area end start coroutines that wait one frame and
 * finish, and other events go to StoryBase. After the boss spawns it stops the heroes, hides the
 * menus and has the boss use skill 2. It then freezes the boss animator while the boss show panel
 * is up, and finally returns to the game menu and restores the animator speed.
 */
using DG.Tweening;
using Game;
using System.Collections.Generic;
using System.Collections;
using UI;
using UnityEngine;

namespace GameClient
{
    public class Level7015Story : StoryBase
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
            get { return 5; }
        }

        /// <summary>
        /// Animator speed saved at the start of OnBossPostSpawn and written back after the boss
        /// panel closes.
        /// </summary>
        private float speed;

        public override void OnEvent(EventEnum eventType, params object[] args)
        {
            switch (eventType)
            {
                case EventEnum.Game_Enter_Area://进入指定场景
                    // args[0] must be a boxed int, or this line throws.
                    StartCoroutine(OnEnterArea((int)args[0]));
                    break;
                case EventEnum.Game_Area_End://场景怪物全部消灭结束
                    StartCoroutine(OnAreaEnd());
                    break;
                default:
                    base.OnEvent(eventType, args);
                    break;
            }
        }

        IEnumerator OnEnterArea(int index)
        {

            yield return null;
        }

        IEnumerator OnAreaEnd()
        {
            yield return null;
        }

        protected override IEnumerator OnBossPostSpawn(CharacterBase characterBase)
        {
            // Saved before any wait, so the speed from the spawn moment is what gets restored at
            // the end.
            speed = characterBase.characterState.animator.speed;
            yield return new WaitForSeconds(2.5f);
            GameManager.Ins.GetGameMode<GameLevelMode>().StopAllHero();
            MainUIController.Instance.Show(MenuType.None);
            characterBase.characterSkill.UseSkill(2);
            yield return new WaitForSeconds(2.5f);
            // Timeline: 2.5 s until the skill, 2.5 s more until this freeze, then 3 s on the boss
            // panel, 8 s in all.
            characterBase.characterState.animator.speed = 0;
            MainUIController.Instance.Show(MenuType.BossShow);
            GameShowBoard.Ins.UpdateInfo(characterBase.characterHealth.HeroInfo.Data);
            yield return new WaitForSeconds(3);
            MainUIController.Instance.Show(MenuType.Game);
            characterBase.characterState.animator.speed = speed;
            yield return null;
        }

    }
}
