using UnityEngine;

namespace UI
{
    /// <summary>
    /// The dark mask of a click guide, with a hole over the place to click.
    /// </summary>
    public class DarkHole : MonoBehaviour
    {
        public Rect Hole;

        public void Set(Rect rect)
        {
            Hole = rect;
        }
    }
}
