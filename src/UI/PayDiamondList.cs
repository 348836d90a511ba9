/*
 * Builds one diamond shop entry. It instantiates the prefab under the scroll content, resets the
 * local position and scale, fills it from the IAPData passed as obj, and routes the item's click
 * to OnListItemClick with its index.
 */
using GameClient;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class PayDiamondList : BaseList
    {

        public override BaseListItem AddListItem(object obj, int index)
        {
            // The cast throws if obj is not an IAPData.
            IAPData Data = (IAPData)obj;
            GameObject gametop = Instantiate(Prefab);
            gametop.transform.SetParent(ScrollRect.content.transform);
            gametop.transform.localPosition = new Vector3(0, 0, 0);
            gametop.transform.localScale = Vector3.one;
            PayDiamondListItem item = gametop.GetComponent<PayDiamondListItem>();
            item.UpdateInfo(Data, index);
            item.OnItemClick = OnListItemClick;
            return item;
        }
    }
}
