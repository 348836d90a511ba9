/*
 * Every frame, moves the highlight image down 150 units per main-tab index, so tab index 2 puts it
 * at y -300.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ProgressBar : MonoBehaviour
    {
        public Image Image;

        public void Update()
        {
            int Index = (int)MainBoard.Instance.CurrentType;
            Image.rectTransform.anchoredPosition = new Vector3(0, -150 * Index, 0);
        }
    }
}
