/*
 * Door variant that, after the base class updates the open flag, plays the Animation clip named
 * "close" or "open".
 */
using UI;
using UnityEngine;

namespace Game
{
    //simple door can open or close
    public class AnimationDoor : Door
    {
        public Animation animation;

        protected override void ShowClose()
        {
            base.ShowClose();
            animation.Play("close");
        }

        protected override void ShowOpen()
        {
            base.ShowOpen();
            animation.Play("open");
        }
    }
}
