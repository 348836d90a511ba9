/*
 * Shows the combo counter as digit sprites. It also shows a damage-bonus label, read from dribble
 * data, while the count is from 10 to 49.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using GameClient;

namespace UI
{
    public class Batter : MonoBehaviour
    {
        /// <summary>
        /// Indexed by digit value, so it must hold the sprites for 0 through 9 in order.
        /// </summary>
        public List<Sprite> Numbers;
        public Text damageUp;
        public Text damageLabel;
        public Image firstNumber;
        public Image secondNumber;

        private string number;

        private int index;

        private int first;
        private int second;

        public void Awake()
        {
            // Copies the configured multi-kill interval into the sibling StoryShow's display time.
            // A StoryShow component must be present.
            GetComponent<StoryShow>().ShowTime = Client.System.GetMiscValue<float>("General.MultiKillInterval");
        }
        public void ChangeContent(int content)
        {
            firstNumber.gameObject.SetActive(false);
            secondNumber.gameObject.SetActive(false);
            // For counts outside 10–49 the bonus label and its text are hidden, but only if they
            // are active.
            if (content >= 10 && content < 50)
            {
                DribbleData data = Client.Dribble.GetDribbleDataByCount(content);
                damageLabel.gameObject.SetActive(true);
                damageUp.gameObject.SetActive(true);
                damageUp.text = "+" + data.BonusCount + "%";
            }
            else
            {
                if (damageLabel.gameObject.activeSelf)
                {
                    damageLabel.gameObject.SetActive(false);
                }
                if (damageUp.gameObject.activeSelf)
                {
                    damageUp.gameObject.SetActive(false);
                }
            }

            number = content.ToString();
            switch (number.Length)
            {
                case 1:
                    firstNumber.gameObject.SetActive(true);
                    // Subtracting 48, the character code of '0', turns a digit character into its
                    // value.
                    index = (int)number[0] - 48;
                    firstNumber.sprite = Numbers[index];
                    break;
                case 2:
                    firstNumber.gameObject.SetActive(true);
                    secondNumber.gameObject.SetActive(true);
                    // The ones digit goes to `firstNumber` and the tens digit to `secondNumber`:
                    // 27 shows sprite 7 in firstNumber and sprite 2 in secondNumber.
                    first = (int)number[1] - 48;
                    second = (int)number[0] - 48;
                    firstNumber.sprite = Numbers[first];
                    secondNumber.sprite = Numbers[second];
                    break;
                // Counts of three or more digits leave both digit images hidden.
                default:
                    break;
            }
        }
    }
}
