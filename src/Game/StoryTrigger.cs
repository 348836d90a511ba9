/*
 * A story or pickup point that shows a fading effect while enabled. On the hero's entry it raises
 * OnTriggered and hides the effect. It then either broadcasts the story event with TriggerName or
 * grants DropCount of DropType and broadcasts the item event. Enable, Disable and Reset change the
 * collider and the triggered flag through the base and fade the effect in or out to match.
 */
using GameClient;
using HeavyDutyInspector;
using UI;
using UnityEngine;

namespace Game
{
    public class StoryTrigger : TriggerBase
    {
        public StoryTriggerType Type = StoryTriggerType.Story;
        private FadeController FadeController;

        [HideConditional("Type", 2)]
        public DropType DropType = DropType.Coin_100;

        [HideConditional("Type", 2)]
        public int DropCount = 1;

        [HideConditional("Type", 1)]
        public string TriggerName;

        public bool OpenOnEnterArea;

        private GameObject effectObj;

        private void Start()
        {
            // The effect is created in Start, not Awake, so an Enable or Disable before Start
            // skips the fade through the null check.
            effectObj = Instantiate(GloabResource.Ins.StoryEffect, transform.position, Quaternion.identity);
            effectObj.transform.parent = transform;
            effectObj.transform.localPosition = Vector3.zero;
            effectObj.transform.localScale = Vector3.one;
            FadeController = effectObj.GetComponent<FadeController>();
            if (FadeController != null)
            {
                // The effect begins faded out until Enable fades it in.
                FadeController.FadeOut();
            }
        }

        protected override void TriggerEnter(CharacterBase character)
        {
            base.TriggerEnter(character);
            Debug.Log("[Game] Story triggered");

            if (FadeController != null)
            {
                FadeController.FadeOut();
            }
            if (Type == StoryTriggerType.Story)
            {
                Client.EventMgr.SendEvent(EventEnum.Game_Stroy_Triggered, TriggerName);
            }
            else if (Type == StoryTriggerType.DropItem)
            {
                // The drop type's enum value is passed as the reward's id.
                GameManager.Ins.GetDropItem(new GameClient.GameReward((int)DropType, DropCount));
                Client.EventMgr.SendEvent(EventEnum.Game_Get_Item, (int)DropType);
            }
        }

        public void OnDrawGizmos()
        {
            if (box != null)
            {
                if (Type == StoryTriggerType.Story)
                {
                    Gizmos.color = Color.yellow;
                }
                else
                {
                    // Non-story triggers draw in purple, given as RGB 160, 32, 240 out of 255.
                    Gizmos.color = new Color(160.0f / 255.0f, 32.0f / 255.0f, 240.0f / 255.0f);
                }
                // Unlike TeleportTrigger, this box is offset but not rotated with the object.
                Gizmos.DrawWireCube(transform.position + box.center, box.size);
            }
        }

        public override void Disable()
        {
            base.Disable();
            if (FadeController != null)
            {
                FadeController.FadeOut();
            }
        }

        public override void Enable()
        {
            base.Enable();
            if (FadeController != null)
            {
                FadeController.FadeIn();
            }
        }

        public override void Reset()
        {
            base.Reset();
            if (FadeController != null)
            {
                FadeController.FadeOut();
            }
        }
    }
}
