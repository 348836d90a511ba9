using UnityEngine;

namespace UI
{
    /// <summary>
    /// Marks the camera that draws the UI.
    /// </summary>
    public class UICamera : MonoBehaviour
    {
    }
}
