/*
 * Sets a draw order once at start. As UI, it ensures a Canvas exists with overridden sorting at
 * order; otherwise it gives order to every renderer on this object and its children.
 */
using UnityEngine;
/*
 * 在渲染界面的时候不会渲染到其他界面之上
 */
public class UIDepth : MonoBehaviour {
    public int order;
    public bool isUI = true;
    // Use this for initialization
    void Start()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
            }
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (var renderer in renderers)
            {
                renderer.sortingOrder = order;
            }
        }
    }    
}
