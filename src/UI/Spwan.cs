/*
 * Replaces the text of its Text component with the given content.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class Spwan : MonoBehaviour
	{
		public Text Text;
		
		public void UpdateContent(string content)
		{
			this.Text.text = content;
		}
	}
}
