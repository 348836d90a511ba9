// Stand-in for Unity's Canvas and CanvasGroup as plain values: nothing is drawn or sorted.
// Selectable reads CanvasGroup.interactable of its own object and its parents.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        bool m_OverrideSorting;
        int m_SortingOrder;
        Camera m_Camera;

        public bool overrideSorting
        {
            get { return m_OverrideSorting; }
            set { m_OverrideSorting = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        public Camera worldCamera
        {
            get { return m_Camera; }
            set { m_Camera = value; }
        }
    }

    public sealed class CanvasGroup : Component
    {
        float m_Alpha = 1f;
        bool m_Interactable = true;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = value; }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }
}
