using UnityEngine;

namespace UI
{
    /// <summary>
    /// Holds the story dialogs and the guides, each a child named by its HelpName. InitHelp shows
    /// the children of a HelpType at once, made from their prefabs under Resources/UI the first
    /// time, so the guide's Awake has run when it returns.
    /// </summary>
    public class HelpRootController : MonoBehaviour
    {
        public static HelpRootController Ins;

        void Awake()
        {
            Ins = this;
        }

        static HelpName[] NamesOf(HelpType type)
        {
            switch (type)
            {
                case HelpType.StoryLeft:
                    return new[] { HelpName.StoryLeftDialog };
                case HelpType.StoryRight:
                    return new[] { HelpName.StoryRightDialog };
                case HelpType.Story:
                    return new[] { HelpName.StoryDialog };
                case HelpType.Click_Guide:
                    return new[] { HelpName.DarkHole, HelpName.TouchShield, HelpName.TouchArea };
                case HelpType.ShopUseGuide:
                    return new[] { HelpName.ShopBoardUseGuide };
                case HelpType.GameUseGuide:
                    return new[] { HelpName.GameBoardUseGuide };
            }
            return new HelpName[0];
        }

        public void InitHelp(HelpType type)
        {
            foreach (HelpName name in NamesOf(type))
            {
                Transform child = transform.FindChild(name.ToString());
                GameObject guide = child != null ? child.gameObject : MainUIController.MakeBoard(name.ToString(), transform);
                if (guide != null)
                {
                    guide.SetActive(true);
                }
            }
        }
    }
}
