/*
 * Draws an IMGUI button that does nothing, placed just off the screen's top-left corner.
 */
using UnityEngine;
namespace UI
{
    public class FixFontCache : MonoBehaviour
    {
        Rect rect = new Rect(-150f, -100f, 150f, 100f);
        void OnGUI()
        {
            if (GUI.Button(rect, "请无视我"))
            {

            }
        }
    }
}
