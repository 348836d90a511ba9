/*
 * Shows an award line with the item's name and amount, then replays the fade and move tweens from
 * their start so a reused tip animates again.
 */
using UnityEngine;
using GameClient;
using UnityEngine.UI;
namespace UI
{
    public class TipItem : MonoBehaviour
    {
        public Text Txt;
        public TweenCanvasGroupAlpha tweAlpha;
        public TweenPosition twePos;

        public void Show(AwardItem data)
        {
            Txt.text = "获得 " + GameClient.Client.Item[data.ItemID].Name + "x" + data.Amount;
            // Both tweens are reset before playing, otherwise a tween that already finished would
            // not run again.
            tweAlpha.ResetToBeginning();
            twePos.ResetToBeginning();
            tweAlpha.PlayForward();
            twePos.PlayForward();
        }
    }
}
