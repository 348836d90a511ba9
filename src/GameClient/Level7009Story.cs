/*
 * Story for this level that routes area entry and area end to coroutines which end after one
 * frame, and hands start, trigger and boss events to StoryBase.
 */
using Game;
using System.Collections;

namespace GameClient
{
    public class Level7009Story : StoryBase
    {
        protected override EventEnum[] EventEnums
        {
            get
            {
                // OnEvent hears only these events; StoryBase.Enable registers it for each one and
                // Disable removes it again.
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
                    // Both area cases cast args[0] to int, so the event must carry a boxed int
                    // index.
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

        IEnumerator OnEnterArea(int index)
        {
            yield return null;
        }

        public IEnumerator OnAreaEnd(int index)
        {
            yield return null;
        }
    }
}
