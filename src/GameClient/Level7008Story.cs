/*
 * Story for this level that sends area entry and area end to argument-free coroutines which only
 * yield once, and leaves every other listened event to StoryBase.
 */
using Game;
using System.Collections;

namespace GameClient
{
    public class Level7008Story : StoryBase
    {
        protected override EventEnum[] EventEnums
        {
            get
            {
                // StoryBase.Enable and Disable add and remove OnEvent for exactly these events.
                return new EventEnum[]
                {
                    EventEnum.Game_Start,
                    EventEnum.Game_Stroy_Triggered,
                    EventEnum.Game_Boss_PostSpawned,
                    EventEnum.Game_Boss_PreSpawn,
                    EventEnum.Game_Enter_Area,
                    EventEnum.Game_Area_End
                };
            }
        }

        public override void OnEvent(EventEnum eventType, params object[] args)
        {
            switch (eventType)
            {
                case EventEnum.Game_Enter_Area:
                    // args is not read by either area case, so no index is needed.
                    StartCoroutine(OnEnterArea());
                    break;

                case EventEnum.Game_Area_End:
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
    }
}
