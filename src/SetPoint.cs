/*
 * Makes this UI element follow the mouse by converting the mouse's screen position into the parent
 * canvas's local space every frame.
 */
using UnityEngine;

public class SetPoint : MonoBehaviour
{
    Canvas canvas;
    RectTransform rectTransform;

    void Awake()
    {
        canvas = gameObject.GetComponentInParent<Canvas>();
    }
	// Use this for initialization
	void Start () {
        rectTransform = transform as RectTransform;
	}
	
	// Update is called once per frame
    void Update()
    {
        Debug.Log("inout pos " + Input.mousePosition);
        Vector2 localPoint;
        // Uses the canvas's worldCamera, and moves the element only when the conversion succeeds.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out localPoint))
        {
            rectTransform.anchoredPosition = localPoint;
            Debug.Log(localPoint.ToString());
        }
	}
}
