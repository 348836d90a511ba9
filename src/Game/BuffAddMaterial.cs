/*
 * Adds one extra material, a copy of the given one, to the character's renderer for the buff
 * duration. Over the last fadeTime seconds its alpha follows fadeCurve, and on stop the original
 * material array is put back. Start must succeed before BuffUpdate can use currentFreezeMat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class BuffAddMaterial : BuffBase
    {
        private Material newMaterial;
        private Material[] originMats;
        private AnimationCurve fadeOutCurve;
        private Material currentFreezeMat;
        private float fadeOutTime;
        private float fadeOutTimer;
        public BuffAddMaterial(CharacterBase c)
            :
            base(c)
        {
            fadeOutTimer = 0;
        }

        public bool Start(float time, Material newMat, float fadeTime, AnimationCurve fadeCurve)
        {
            if (base.Start(time))
            {
                newMaterial = newMat;
                fadeOutTimer = 0;
                // sharedMaterials hands back an array, so a new array one slot longer is built and
                // assigned; the original is kept in originMats for BuffStop.
                var originalMats = character.characterRenderer.GetComponent<Renderer>().sharedMaterials;
                var currentMats = new Material[originalMats.Length + 1];
                originalMats.CopyTo(currentMats, 0);
                originMats = originalMats;
                // Copying newMat means the alpha fade changes only this instance, not the source
                // material.
                currentFreezeMat = new Material(newMaterial);
                currentMats[currentMats.Length - 1] = currentFreezeMat;
                character.characterRenderer.GetComponent<Renderer>().sharedMaterials = currentMats;
                fadeOutTime = fadeTime;
                fadeOutCurve = fadeCurve;
                return true;
            }
            return false;
        }

        protected override void BuffUpdate()
        {
            base.BuffUpdate();
            // Fading begins once timer passes BuffTime - fadeOutTime. For example, BuffTime 5 with
            // fadeTime 1 fades from 4 s on, and fadeOutTimer runs from 0 to about 1 as the curve's
            // input.
            if (timer>BuffTime-fadeOutTime)
            {
                fadeOutTimer += Time.deltaTime;
                //淡出透明色
                var c = currentFreezeMat.GetColor("_Color");
                c.a = fadeOutCurve.Evaluate(fadeOutTimer);
                currentFreezeMat.SetColor("_Color", c);
            }
        }

        public override void BuffStop()
        {
            base.BuffStop();
            character.characterRenderer.GetComponent<Renderer>().sharedMaterials = originMats;
        }
    }
}
