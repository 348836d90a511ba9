/*
 * Hides its object three seconds after each activation.
 */
using UnityEngine;

namespace UI
{
	public class AutoDispear : MonoBehaviour {

        public float ShowTime;

        public void OnEnable()
        {
            // Any value set in the Inspector is replaced here with 3 on every enable.
            ShowTime = 3;
        }

		// Update is called once per frame
		void Update () {
            if (ShowTime > 0)
            {
                ShowTime -= Time.deltaTime;
            }
            else
            {
                gameObject.SetActive(false);
            }
		}
	}
}
