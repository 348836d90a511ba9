// Stand-in for Unity's UI graphics (Graphic, Image, RawImage, Text) and the mesh effect Outline:
// plain values, nothing is drawn. A graphic's transform is a RectTransform.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    public class RawImage : Graphic
    {
        [SerializeField] Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";
        TextGenerator m_TextCache;

        /// <summary>Never null: setting null or "" makes it "".</summary>
        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public TextGenerator cachedTextGenerator
        {
            get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
        }
    }

    public class Outline : UIBehaviour
    {
    }
}
