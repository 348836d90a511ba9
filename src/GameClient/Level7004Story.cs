/*
 * Story for this level whose one active step runs at area end: a player whose saved GameStep is
 * exactly 5 is shown the shop guide once and moved on to 6. Area entry ends after one frame, and
 * the other listened events go to StoryBase.
 */
using Game;
using System.Collections;
using UI;
using UnityEngine;

namespace GameClient
{
    public class Level7004Story : StoryBase
    {
        protected override EventEnum[] EventEnums
        {
            get
            {
                // StoryBase.Enable registers OnEvent for each of these, so Game_Area_End must stay
                // listed for the shop step to run.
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

        public override void OnEvent(EventEnum eventType, params object[] args)
        {
            switch (eventType)
            {
                case EventEnum.Game_Enter_Area:
                    // Both area cases need args[0] to be a boxed int, or the cast throws.
                    StartCoroutine(OnEnterArea((int)args[0]));
                    break;

                case EventEnum.Game_Area_End:
                    StartCoroutine(OnAreaEnd((int)args[0]));
                    break;

                default:
                    base.OnEvent(eventType, args);
                    break;
            }
        }

        IEnumerator OnAreaEnd(int index)
        {
            // 5 and 6 match OtherInfo and Done in Level7001Story's tutorial steps; incrementing
            // and saving means the shop guide is shown only once.
            if (Client.Player.GameStep == 5)
            {
                GameBoardUseGuide.Ins.ShowShop(Vector2.zero);
                Client.Player.GameStep++;
                Client.Save(false);
            }
            yield return null;
        }

        IEnumerator OnEnterArea(int index)
        {
            yield return null;
        }

        IEnumerator CameraShake()
        {
            yield return null;
        }
    }
}
