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
            Canvas com = GetComponent<Canvas>();
            if (com == null)
            {
                com = gameObject.AddComponent<Canvas>();
            }
            com.overrideSorting = true;
            com.sortingOrder = order;
        }
        else
        {
            Renderer[] temp = GetComponentsInChildren<Renderer>();
            foreach (var tr in temp)
            {
                tr.sortingOrder = order;
            }
        }
    }    
}
