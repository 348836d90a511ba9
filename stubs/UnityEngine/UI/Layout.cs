// Stand-in for Unity's ScrollRect and GridLayoutGroup as plain values: nothing is laid out or
// scrolled. ScrollRect's horizontal position is its horizontal scrollbar's value when it has one.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] RectTransform m_Content;
        [SerializeField] Scrollbar m_HorizontalScrollbar;
        float horizontalPosition;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set { m_HorizontalScrollbar = value; }
        }

        /// <summary>
        /// Stored as a plain value, not computed from the content's bounds as in Unity. With a
        /// scrollbar, it reads and writes the scrollbar's value.
        /// </summary>
        public float horizontalNormalizedPosition
        {
            get { return m_HorizontalScrollbar != null ? m_HorizontalScrollbar.value : horizontalPosition; }
            set
            {
                horizontalPosition = value;
                if (m_HorizontalScrollbar != null)
                    m_HorizontalScrollbar.value = value;
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class GridLayoutGroup : UIBehaviour
    {
        [SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] Vector2 m_Spacing = Vector2.zero;

        public Vector2 cellSize
        {
            get { return m_CellSize; }
            set { m_CellSize = value; }
        }

        public Vector2 spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }
    }
}
