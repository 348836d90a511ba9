/*
 * A teleport point that moves the hero on through the current game mode when the hero enters.
 * Awake attaches the shared teleport effect, turned by Angle, and starts the trigger disabled, so
 * it stays inactive until SpawnArea.ShowTeleportTrigger enables it. Enable and Disable fade the
 * effect along with the collider.
 */
using UnityEngine;

namespace Game
{
    public class TeleportTrigger : TriggerBase
    {
        public SpawnArea NextArea;
        [HeavyDutyInspector.HideConditional("UseEffect", true)]
        public FadeController FadeController;
        public bool showInLevelMode;
        public bool UseEffect = true;
        public bool GotoNextChapter;
        /// <summary>
        /// Euler angles, in degrees, for the effect's local rotation.
        /// </summary>
        public Vector3 Angle;

        private void Awake()
        {
            GameObject effectObj = Instantiate(GloabResource.Ins.TeleportEffect, transform.position, Quaternion.identity);
            effectObj.transform.parent = transform;
            effectObj.transform.localPosition = Vector3.zero;
            effectObj.transform.localRotation = Quaternion.Euler(Angle);
            FadeController = effectObj.GetComponent<FadeController>();
            Disable();
        }

        /// <summary>
        /// This does not call the base TriggerEnter, so OnTriggered is never raised by this
        /// trigger.
        /// </summary>
        protected override void TriggerEnter(CharacterBase character)
        {
            // Survival sends the hero to NextArea; the other modes let GameLevelMode pick the
            // destination and ignore NextArea.
            if (GameClient.Client.Game.Mode != GameClient.GameMode.Survival)
            {
                if (!GotoNextChapter)
                {
                    GameManager.Ins.GetGameMode<GameLevelMode>().TeleportHeroToNextArea(null);
                }
                else
                {
                    // SpawnArea shows GotoNextChapter triggers in Level mode even when
                    // showInLevelMode is off.
                    GameManager.Ins.GetGameMode<GameLevelMode>().TeleportToNextChapter();
                }
            }
            else
            {
                GameManager.Ins.GetGameMode<Games.GameSurvivalMode>().TeleportHeroToNextArea(NextArea);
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

        public override void Disable()
        {
            base.Disable();
            if (FadeController != null)
            {
                FadeController.FadeOut();
            }
        }

        public void OnDrawGizmos()
        {
            if (box != null)
            {
                Gizmos.color = Color.yellow;
                Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
                Gizmos.DrawWireCube(box.center, box.size);
            }
        }
    }
}
