/*
 * Creates one PaySpreeListItem per gift pack under the scroll content, fills it with the pack data
 * and its index, and routes its clicks to the list's OnListItemClick.
 */
using UnityEngine;
using GameClient;

namespace UI
{
	public class PaySpreeList:BaseList
	{
		/// <summary>
		/// 添加list之后加上相应的排序，，，让他们的排序和初始位置正确
		/// </summary>
		public override BaseListItem AddListItem(object obj, int index)
		{
			SpreeData data = (SpreeData)obj;
			GameObject item = Instantiate(Prefab);
			item.transform.SetParent(ScrollRect.content.transform);
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale=Vector3.one;
			PaySpreeListItem paySpreeListItem = item.GetComponent<PaySpreeListItem>();
			paySpreeListItem.UpdateInfo(data, index);
			paySpreeListItem.OnItemClick=OnListItemClick;
			return paySpreeListItem;
		}
	}
}
