/*
 * Displays one cash pack: its name, its atlas icon, its diamond price as a plain number and a hot
 * marker. It reports clicks by index through OnItemClick. Select and UnSelect only toggle the
 * selection mark, which the owning board drives.
 */
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using UnityEngine.EventSystems;
using System;

namespace UI
{
    public class PayMoneyListItem : BaseListItem, IPointerClickHandler
    {

        public Text Name;

        public Image Icon;

        public Text Money;

        public Action<int> OnItemClick;

        public GameObject SelectMark;

        public GameObject isHot;

        public void UpdateInfo(CashData data, int index)
        {
            // Index is the value OnItemClick passes back, so it must equal the entry's position in
            // the board's data list.
            Index = index;

            Name.text = data.Name;
            Icon.sprite = AtlasManager.GetSprite("Atlas_Menu", data.Icon);
            Money.text = data.Price.ToString();
            isHot.SetActive(data.IsHot);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            // Throws if no handler was assigned; PayMonenyList assigns one when it creates the
            // item.
            OnItemClick(Index);
        }

        public void Select()
        {
            SelectMark.SetActive(true);
        }

        public void UnSelect()
        {
            SelectMark.SetActive(false);
        }

    }
}
