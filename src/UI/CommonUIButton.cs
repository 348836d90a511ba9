/*
 * Opens a menu, dialog, load screen or tip through MainUIController when clicked. uiType picks
 * which of the four type fields is used, and the HideConditional attributes tie each field to its
 * uiType value.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using HeavyDutyInspector;

    public class CommonUIButton : MonoBehaviour, IPointerClickHandler
	{
		public UIType uiType;

		[HideConditional("uiType", (int)UIType.Menu)]
		public MenuType menu;
		[HideConditional("uiType", (int)UIType.Dialog)]
		public DialogType dialog;
		[HideConditional("uiType", (int)UIType.Tip)]
		public TipType tip;

		[HideConditional("uiType", (int)UIType.Load)]
		public LoadType load;

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			switch (uiType)
			{
				case UIType.Menu:
					MainUIController.Instance.Show(menu);
					break;

				case UIType.Dialog:
					MainUIController.Instance.Show(dialog);
					break;
				case UIType.Load:
					MainUIController.Instance.Show(load);
					break;
				case UIType.Tip:
                    // Tips opened from a button carry an empty message.
                    MainUIController.Instance.Show(tip, string.Empty);
					break;

				default:
					break;
			}
		}
	}
}
