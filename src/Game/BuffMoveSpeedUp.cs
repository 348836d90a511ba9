/*
 * Raises run speed, walk speed and the animator's moveSpeed float by the same percentage for the
 * buff duration, saving the originals so BuffStop can write them back.
 */
using UnityEngine;

namespace Game
{
    //速度上升buff
    public class BuffMoveSpeedUp:BuffBaseWithEffect
    {
        private float originAnimatorSpeed;
        private float originRunSpeed;
        private float originWalkSpeed;

        public BuffMoveSpeedUp(CharacterBase c)
            :
            base(c)
        {
        }

        public bool Start(float buffTime,BuffEffect effect,float upPercentage)
        {
            if (base.Start(buffTime,effect))
            {
                //计算速度
                originRunSpeed = character.characterMove.RunSpeed;
                originWalkSpeed = character.characterMove.WalkSpeed;
                // For example, RunSpeed 4 with upPercentage 25 becomes 5, and walk speed and
                // moveSpeed get the same 1.25 factor.
                var newRunSpeed = character.characterMove.RunSpeed*(1+ upPercentage/100);
                var newWalkSpeed = character.characterMove.WalkSpeed*(1+upPercentage/100);
                character.characterMove.RunSpeed = newRunSpeed;
                character.characterMove.WalkSpeed = newWalkSpeed;
                 //上升动画播放速度
                originAnimatorSpeed = character.characterState.animator.GetFloat("moveSpeed");
                character.characterState.animator.SetFloat("moveSpeed", originAnimatorSpeed * (1 + upPercentage / 100));
                return true;
            }
            return false;
        }

        public override void BuffStop()
        {
            base.BuffStop();
            //恢复速度
            character.characterMove.RunSpeed = originRunSpeed;
            character.characterMove.WalkSpeed = originWalkSpeed;
            character.characterState.animator.SetFloat("moveSpeed",originAnimatorSpeed);
        }
    }
}
