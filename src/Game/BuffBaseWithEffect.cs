/*
 * Base for buffs that show a visual effect. Start begins the timed buff and, if an effect prefab
 * is given, instantiates it under the character's mount point for that effect's MpType. BuffStop
 * lets an EffectFadeOut component on the effect fade it, or destroys the effect at once when there
 * is none.
 */
using UnityEngine;

namespace Game
{
    public class BuffBaseWithEffect:BuffBase
    {
        protected GameObject effectGo;
        private EffectFadeOut fadeOut;

        public BuffBaseWithEffect(CharacterBase c) :
            base(c)
        {
            
        }

        public virtual bool Start(float buffTime,BuffEffect effect)
        {
            if (base.Start(buffTime))
            {
                if (effect != null)
                {
                    InstantiateEffect(effect);
                }
                return true;
            }
            return false;
        }

        public override void BuffStop()
        {
            base.BuffStop();
            if (fadeOut != null)
            {
                fadeOut.StartFadeOut();
            }
            else
            {
                GameObject.Destroy(effectGo);
            }
        }

        void InstantiateEffect(BuffEffect effect)
        {
            effectGo = GameObject.Instantiate(effect.gameObject);
            //挂载到角色身上
            var buffEffect = effectGo.GetComponent<BuffEffect>();
            // The parent is taken from characterSkill.MpDict keyed by MpType; the local position
            // and rotation are then zeroed so the effect sits exactly on the mount point.
            effectGo.transform.parent = character.characterSkill.MpDict[buffEffect.MpType];
            fadeOut = effectGo.GetComponent<EffectFadeOut>();
            effectGo.transform.localPosition = Vector3.zero;
            effectGo.transform.localRotation = Quaternion.identity;
        }
    }
}
