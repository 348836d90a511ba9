/*
 * Turns pointer down and up on the attack button into callbacks. A press fires the `OnAttackDown`
 * event and then the `OnAttackBtnDown` action, in that order. A release fires only `OnAttackUp`,
 * and each callback is skipped when nothing is subscribed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace UI
{
    public class AttackButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
    {
        public delegate void AttackDown();
        public event AttackDown OnAttackDown;

        public Action OnAttackBtnDown;

        public delegate void AttackUp();
        public event AttackUp OnAttackUp;

        public void OnPointerDown(PointerEventData eventData)
        {
            if (OnAttackDown != null)
            {
                OnAttackDown();
            }
            if (OnAttackBtnDown != null)
            {
                OnAttackBtnDown();
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (OnAttackUp != null)
            {
                OnAttackUp();
            }
        }
    }
}
