/*
 * Plays the combo-tier effect for 2.5 seconds after each activation. It then fades out every
 * effect still active and deactivates itself one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game;

namespace UI
{
    public class DribbleEffects : MonoBehaviour
    {
        public List<FadeController> BatterEffect;

        float showTime = 2.5f;

        /// <summary>
        /// Every enable hides all effects, so only the tier chosen by `UpdateContent` shows.
        /// </summary>
        public void OnEnable()
        {
            showTime = 2.5f;
            for (int i = 0; i < BatterEffect.Count; i++)
            {
                BatterEffect[i].gameObject.SetActive(false);
            }
        }
        void Update()
        {
            if (showTime > 0)
            {
                showTime -= Time.deltaTime;
            }
            else
            {
                for (int i = 0; i < BatterEffect.Count; i++)
                {
                    if (BatterEffect[i].gameObject.activeSelf)
                    {
                        BatterEffect[i].FadeOut();
                    }
                }
                // Once the timer has run out this branch runs each frame until the object
                // deactivates, so it starts a new coroutine every frame.
                StartCoroutine(DisapperObj());
            }
        }

        IEnumerator DisapperObj()
        {
            yield return new WaitForSeconds(1f);
            gameObject.SetActive(false);
        }

        public void UpdateContent(int batter)
        {
            // Only counts strictly between 10 and 50 trigger an effect. The tier is batter / 10 −
            // 1: 35 gives index 2 and 49 gives index 3, so the list needs at least four entries.
            if (batter > 10 && batter < 50)
            {
                this.gameObject.SetActive(true);
                int content = batter / 10 - 1;
                BatterEffect[content].gameObject.SetActive(true);
                BatterEffect[content].FadeIn();
            }
        }
    }
}
