/*
 * Story script for one level. It lists the events it answers, sends area entry and area end to
 * coroutines that wait one frame and finish, and passes other events and the boss pre-spawn step
 * to StoryBase. After the boss spawns it runs a scripted reveal: boss music, hidden menus and
 * stopped heroes, then the spawn animation frozen mid-play while the boss show panel is up, and
 * finally the animator speed restored.
 */
using DG.Tweening;
using Game;
using System.Collections.Generic;
using System.Collections;
using UI;
using UnityEngine;

namespace GameClient
{
    public class Level7011Story : StoryBase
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

        /// <summary>
        /// Animator speed saved before the freeze in OnBossPostSpawn and written back when the
        /// reveal ends.
        /// </summary>
        private float speed;
        public override float BossPostSpawnTime//Boss生成后暂停游戏时间
        {
            get { return 5; }
        }

        public override void OnEvent(EventEnum eventType, params object[] args)
        {
            switch (eventType)
            {
                case EventEnum.Game_Enter_Area://进入指定场景
                    StartCoroutine(OnEnterArea());
                    break;
                case EventEnum.Game_Area_End://场景怪物全部消灭结束
                    StartCoroutine(OnAreaEnd());
                    break;
                default:
                    base.OnEvent(eventType, args);
                    break;
            }
        }

        IEnumerator OnEnterArea()
        {
            yield return null;
        }

        IEnumerator OnAreaEnd()
        {
            yield return null;
        }

        //重写Boss生成前，Boss生成后的方法，实现自定义剧情
        protected override IEnumerator OnBossPreSpawn(HeroInfo bossInfo, Transform pos)
        {
            return base.OnBossPreSpawn(bossInfo, pos);
        }

        protected override IEnumerator OnBossPostSpawn(CharacterBase characterBase)
        {
            AudioController.Instance.SetAudio(AudioName.Audio_BossShow, AudioState.Play);
            //先等待进场动画
            yield return new WaitForSeconds(1);
            // Captured only after the first second, so any speed change during that wait is what
            // gets restored.
            speed = characterBase.characterState.animator.speed;
            MainUIController.Instance.Show(MenuType.None);
            GameManager.Ins.GetGameMode<GameLevelMode>().StopAllHero();
            //播放出场动画

            characterBase.characterState.PlaySpawnAnimation();
            yield return new WaitForSeconds(1.8f);
            // Speed 0 holds the spawn animation on its frame 1.8 seconds in while the board shows
            // the boss data.
            characterBase.characterState.animator.speed = 0;
            MainUIController.Instance.Show(MenuType.BossShow);
            GameShowBoard.Ins.UpdateInfo(characterBase.characterHealth.HeroInfo.Data);
            yield return new WaitForSeconds(4);
            characterBase.characterState.animator.speed = speed;
            yield return null;
        }

    }

}
