/*
 * Static helpers that drive the help overlay under HelpRootController. They set it up in story or
 * click-guide mode, then fill in its StoryDialog, TouchArea and DarkHole children, which are found
 * by name. ClearAllStoryDialog only hides the story dialog, and does nothing if that child is
 * missing.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.UI;
    using GameClient;
    using Game;

    public class UIHelper
    {
        public static void ShowStoryDialogWithHero(string name,string content)
        {
            //cache关联展示剧情界面UI
            HelpRootController.Ins.InitHelp(HelpType.Story);
            Transform dialog = HelpRootController.Ins.transform.FindChild("StoryDialog");
            StoryDialog storyDialog = dialog.GetComponent<StoryDialog>();
            // The name and text are joined by a colon and an ideographic space, and the dialog's
            // name and icon fields are left as they were.
            storyDialog.Content.text = name + ":\u3000" + content;
        }
        public static void ShowStoryDialogWithHero(int id, string content)
        {
            //cache关联展示剧情界面UI
            HelpRootController.Ins.InitHelp(HelpType.Story);
            Transform dialog = HelpRootController.Ins.transform.FindChild("StoryDialog");
            StoryDialog storyDialog = dialog.GetComponent<StoryDialog>();
            HeroData data = Client.Hero[id];
            storyDialog.Name.text = data.Name;//英雄姓名
            // The icon sprite name is built from the id: id 3, for example, gives Icon_Hero_3 in
            // the game atlas.
            storyDialog.HeroIcon.sprite = AtlasManager.GetSprite(DataDef.AtlasGameName, "Icon_Hero_" + id);
            storyDialog.Content.text = content;//剧情内容				
        }

        public static void ClearAllStoryDialog()
        {
            Transform dialog = HelpRootController.Ins.transform.FindChild("StoryDialog");
            if (dialog != null)
            {
                dialog.gameObject.SetActive(false);
            }
        }
        public static void ShowClickGuide(Vector2 pos, float radius)
        {
            HelpRootController.Ins.InitHelp(HelpType.Click_Guide);
            Transform touchArea = HelpRootController.Ins.transform.FindChild("TouchArea");
            Transform darkHole = HelpRootController.Ins.transform.FindChild("DarkHole");
            DarkHole hole = darkHole.GetComponent<DarkHole>();
            // radius is used as the full side length: pos (100, 200) with radius 80 gives a square
            // from 60 to 140 across and 160 to 240 up, and the touch area below is matched to it.
            Rect rect = new Rect(pos.x - radius / 2, pos.y - radius / 2, radius, radius);
            touchArea.rectTransform().sizeDelta = new Vector2(radius, radius);
            touchArea.rectTransform().anchoredPosition = pos;
            hole.Set(rect);
        }
    }
}
