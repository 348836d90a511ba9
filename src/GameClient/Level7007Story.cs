/*
 * Story for this level that maps area events to argument-free coroutines which finish after one
 * frame, and sends start, trigger and boss events to StoryBase.
 */
using Game;
using System.Collections;

namespace GameClient
{
    public class Level7007Story : StoryBase
    {
        protected override EventEnum[] EventEnums
        {
            get
            {
                // OnEvent is called only for events in this list, because StoryBase.Enable
                // registers it for these alone.
                return new EventEnum[]
                {
                    EventEnum.Game_Start,
                    EventEnum.Game_Stroy_Triggered,
                    EventEnum.Game_Boss_PostSpawned,
                    EventEnum.Game_Boss_PreSpawn,
                    EventEnum.Game_Enter_Area,
                };
            }
        }

        public override void OnEvent(EventEnum eventType, params object[] args)
        {
            switch (eventType)
            {
                // Neither area case reads args, so these events need no index argument here.
                case EventEnum.Game_Enter_Area:
                    StartCoroutine(OnEnterArea());
                    break;

                case EventEnum.Game_Area_End:
                    StartCoroutine(OnEndArea());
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

        IEnumerator OnEndArea()
        {
            yield return null;
        }

        IEnumerator Raisebridge()
        {
            yield return null;
        }
    }
}
