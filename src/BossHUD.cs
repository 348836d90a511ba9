/*
 * Shows a boss's name, icon and health bar. The bar calls pass straight to HUDBar, and showing
 * loads the icon named "Icon_Boss_" plus the hero ID from the game atlas before activating the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using UI;

public class BossHUD : MonoBehaviour
{
    public Game.HUDBar BossBar;

    public Text BossName;

    public Image Icon;

    public void InitBossHUDValue(float value)
    {
        BossBar.InitFillAmoutValue(value);
    }

    public void UpdateBossHUDValue(float value, bool lerp = false)
    {
        BossBar.UpdateFillAmoutValue(value, lerp);
    }

    public void SetBossHUDShow(GameClient.HeroData data)
    {
        BossName.text = data.Name;
        Icon.sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Boss_" + data.ID);
        gameObject.SetActive(true);
    }

    public void SetBossHUDHide()
    {
        gameObject.SetActive(false);
    }
}
