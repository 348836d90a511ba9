/*
 * Makes a character invincible for the buff duration and switches it to an invincible material
 * whose _Alpha pulses between about 0.3 and 1. BuffStop restores the normal material and clears
 * invincibility.
 */
using UnityEngine;

namespace Game
{
    public class BuffInvincible:BuffBaseWithEffect
    {
        private float alphaSpeed = 2;
        public BuffInvincible(CharacterBase c)
            :
            base(c)
        {
        }

        public bool Start(float buffTime,BuffEffect effect)
        {
            if (base.Start(buffTime,effect))
            {
                character.characterHealth.IsInvincible = true;
                character.characterRenderer.SetInvincibleMaterial();//使用无敌材质球
                return true;
            }
            return false;
        }

        public override void BuffStop()
        {
            base.BuffStop();
            character.characterRenderer.SetNormalMaterial();
            character.characterHealth.IsInvincible = false;
        }

        /// <summary>
        /// 材质球闪烁
        /// </summary>
        protected override void BuffUpdate()
        {
            base.BuffUpdate();
            var currentAlpha = character.characterRenderer.renderers[0].material.GetFloat("_Alpha");
            // At alphaSpeed 2, a sweep from 0.3 to 1 takes about 0.35 s. On reaching either bound
            // the direction flips; only the first renderer's material is pulsed.
            currentAlpha += alphaSpeed*Time.deltaTime;
            if (currentAlpha >= 1 || currentAlpha<= 0.3)
            {
                alphaSpeed *= -1f;
            }
            character.characterRenderer.renderers[0].material.SetFloat("_Alpha", currentAlpha);
        }
    }
}
