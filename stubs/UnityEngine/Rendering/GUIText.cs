// Stand-in for Unity's GUIText: a screen text component that keeps its text and settings; nothing is drawn.
namespace UnityEngine
{
    public sealed class GUIText : Behaviour
    {
        string m_Text = "";
        int m_FontSize;
        Color m_Color = Color.white;
        Vector2 m_PixelOffset;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Vector2 pixelOffset
        {
            get { return m_PixelOffset; }
            set { m_PixelOffset = value; }
        }
    }
}
