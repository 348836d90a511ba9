/*
 * Door variant whose visuals are a fade: closing fades in and opening fades out, after the base
 * class records the open state.
 */
using UnityEngine;

namespace Game
{
    public class AirDoor : Door
    {
        public FadeController FadeController;

        void Awake()
        {
        }

        protected override void ShowClose()
        {
            base.ShowClose();
            FadeController.FadeIn();
        }

        protected override void ShowOpen()
        {
            base.ShowOpen();

            FadeController.FadeOut();
        }
    }
}
