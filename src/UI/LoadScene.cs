/*
 * Holds a loading slider reset to zero on start; ChangeProgressValue clamps values above 1 down to
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class LoadScene : MonoBehaviour
	{
		public static LoadScene instance;
		public Slider slider;
		
		void Awake()
		{
			instance = this;
		}
		
		void Start()
		{
			slider.value = 0;
		}
		

		private void ChangeProgressValue(float dt){
			if(dt >= 1.0f){
				dt = 1.0f;
			}
			slider.value = dt;
		}
	}
}
