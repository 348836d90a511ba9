/*
 * Roll button with a cooldown mask. A click rolls the main hero only when a hero exists and the
 * roll is off cooldown. Each frame the mask's fill follows the cooldown percentage, and it drops
 * to 0 when the roll is ready.
 */
using UnityEngine;
using GameClient;
using UnityEngine.UI;
using Game;
using UnityEngine.EventSystems;

namespace UI
{
    public class RollButton : MonoBehaviour , IPointerClickHandler
    {
        public Image CDMask;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Hero.Heros.Count > 0 && !Hero.MainHero.characterMove.IsRollCD)
            {
                UIInterface.CharacterRoll(-1);
            }
        }
        void Update()
        {
            // Checking the hero count before reading `MainHero` keeps the mask from being updated
            // when there are no heroes.
            if ( Hero.Heros.Count>0 && Hero.MainHero.characterMove.IsRollCD)
            {
                CDMask.fillAmount = Hero.MainHero.characterMove.RollCDPercentage;
            }
            if (Hero.Heros.Count > 0 && !Hero.MainHero.characterMove.IsRollCD)
            {
                CDMask.fillAmount = 0;
            }
        }
    }
}
