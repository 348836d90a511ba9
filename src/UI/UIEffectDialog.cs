using UnityEngine;

namespace UI
{
    /// <summary>
    /// The open and close animation of a dialog's panel: it shows at full size and closes by
    /// shrinking to nothing.
    /// </summary>
    public class UIEffectDialog : MonoBehaviour
    {
        void OnEnable()
        {
            PlayUIAnimation(true);
        }

        public void PlayUIAnimation(bool show)
        {
            transform.localScale = show ? Vector3.one : Vector3.zero;
        }
    }
}
