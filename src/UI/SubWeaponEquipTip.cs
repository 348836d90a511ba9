using UnityEngine;
using UnityEngine.UI;

namespace UI
{
/// <summary>
/// Floating tip that fades out and drifts upward over about time seconds, then hides itself.
/// </summary>
public class SubWeaponEquipTip : MonoBehaviour {

    public Text Tip;
    public float time;
    private float timer;
    private Color color;
    private Vector2 OrignPos;

    public void Awake()
    {
        OrignPos = Tip.rectTransform.anchoredPosition;
    }

	public void OnEnable () 
    {
        // Resetting the timer, colour and position on enable lets the tip replay each time it is
        // shown.
        timer = time;
        color = Color.white;
        Tip.rectTransform.anchoredPosition = OrignPos;
	}
	
	void Update () 
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            // Alpha stays at 1 until the last second and then fades linearly to 0; the upward
            // drift of 2*alpha per frame slows as it fades.
            float alpha = Mathf.Clamp01(timer);
            color.a = alpha;
            Tip.color = color;
            Tip.rectTransform.anchoredPosition += new Vector2(0, 2 * alpha);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}
}
