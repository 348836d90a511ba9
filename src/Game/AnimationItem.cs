/*
 * A pickup that plays AnimationName after the base pickup handling and plays DefaultAnimation
 * whenever it is disabled.
 */
using UnityEngine;

namespace Game
{
    public class AnimationItem : DropItem
    {
        public Animation Animation;
        public string AnimationName;

        public string DefaultAnimation;

        /// <summary>
        /// Calls the hidden base OnEnable to re-enable the collider and fade in.
        /// </summary>
        void OnEnable()
        {
            base.OnEnable();
        }

        protected override void HandleGetItem(CharacterBase c)
        {
            base.HandleGetItem(c);

            Animation.Play(AnimationName);
        }

        void OnDisable()
        {
            Animation.Play(DefaultAnimation);
        }
    }
}
