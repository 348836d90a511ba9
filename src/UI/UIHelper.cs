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
            Transform parent = null;
            //cache关联展示剧情界面UI
            HelpRootController.Ins.InitHelp(HelpType.Story);
            parent = HelpRootController.Ins.transform.FindChild("StoryDialog");
            StoryDialog storyDialog = parent.GetComponent<StoryDialog>();
            storyDialog.Content.text = name + ":\u3000" + content;
        }
        public static void ShowStoryDialogWithHero(int id, string content)
        {
            Transform parent = null;
            //cache关联展示剧情界面UI
            HelpRootController.Ins.InitHelp(HelpType.Story);
            parent = HelpRootController.Ins.transform.FindChild("StoryDialog");
            StoryDialog storyDialog = parent.GetComponent<StoryDialog>();
            HeroData data = Client.Hero[id];
            string name = data.Name;
            storyDialog.Name.text = name;//英雄姓名
            storyDialog.HeroIcon.sprite = AtlasManager.GetSprite(DataDef.AtlasGameName, "Icon_Hero_" + id);
            storyDialog.Content.text = content;//剧情内容				
        }

        public static void ClearAllStoryDialog()
        {
            Transform parent = HelpRootController.Ins.transform.FindChild("StoryDialog");
            if (parent != null)
            {
                parent.gameObject.SetActive(false);
            }
        }
        public static void ShowClickGuide(Vector2 pos, float radius)
        {
            HelpRootController.Ins.InitHelp(HelpType.Click_Guide);
            Transform ts = HelpRootController.Ins.transform.FindChild("TouchArea");
            Transform darkHole = HelpRootController.Ins.transform.FindChild("DarkHole");
            DarkHole hole = darkHole.GetComponent<DarkHole>();
            Rect rect = new Rect(pos.x - radius / 2, pos.y - radius / 2, radius, radius);
            ts.rectTransform().sizeDelta = new Vector2(radius, radius);
            ts.rectTransform().anchoredPosition = pos;
            hole.Set(rect);
        }
    }
}
