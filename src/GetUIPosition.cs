/*
 * Logs, once at start, the object's transform position converted into the parent canvas's local
 * coordinates, treating that position as a screen point and using any Camera found on the canvas
 * object.
 */
using UnityEngine;

public class GetUIPosition : MonoBehaviour
{
    Canvas canvas;

    void Awake()
    {
        canvas = GetComponentInParent<Canvas>();
    }
    // Use this for initialization
    void Start()
    {
        Debug.Log(canvas.GetComponent<Camera>());
        Debug.Log(transform.position.ToString());
        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, transform.position, canvas.GetComponent<Camera>(), out localPoint))
        {
            Debug.Log("name    = " + gameObject.name + " , pos = " + localPoint);
        }

    }
}
