/*
 * Passes a click through to the buttons beneath it. The click's pointer data is raycast against
 * everything under it, and the onClick of every Button hit, apart from one on this object, is
 * invoked in raycast order.
 */
using System.Collections.Generic;

namespace UI
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    /// <summary>
    /// 触摸事件处理脚本
    /// 用法：新建空物件，将此脚本挂载到该物件上
    /// </summary>
    public class TouchArea : MonoBehaviour, IPointerClickHandler
    {
        
        public void OnPointerClick(PointerEventData eventData)
        {
            List<RaycastResult> list = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, list);

            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = list[i].gameObject;

                Button btn = go.GetComponent<Button>();

                //如果是按钮，且不是当前按钮，执行点击方法
                if (btn != null && go.transform != transform)
                {

                    btn.onClick.Invoke();
                }
            }
        }
    }
}
