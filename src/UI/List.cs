/*
 * Base classes for scrolling lists: AddListItem and UpdateList are empty hooks for subclasses,
 * while RemoveAll and SetHorizontalValue act on the ScrollRect's content.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    using System.Collections.Generic;

    public class BaseList : MonoBehaviour
    {
        public GameObject Prefab;

        public Action<int> OnListItemClick;

        public ScrollRect ScrollRect;

        public virtual BaseListItem AddListItem(object obj, int index)
        {
            return null;
        }

        public virtual void UpdateList(List<object> dataList)
        { }

        public virtual void RemoveAll()
        {
            Transform trans = ScrollRect.content.transform;
            // DestroyImmediate lowers childCount at once, which lets this loop end; a deferred
            // Destroy would leave child 0 in place and the loop would never stop.
            while (trans.childCount > 0)
            {
                DestroyImmediate(trans.GetChild(0).gameObject);
            }
        }

        public void SetHorizontalValue(float val)
        {
            // 0 is the left edge and 1 the right.
            ScrollRect.horizontalNormalizedPosition = val;
        }
    }

    public class BaseListItem : MonoBehaviour
    {
        public int Index;

        public void UpdateData(object data)
        {

        }
    }
}
