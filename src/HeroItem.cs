using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// HeroItem View
/// </summary>
using Game;

/// <summary>
/// Teammate entry showing an icon, a level and a health bar. The bar calls are passed straight to
/// TeammateHUD.
/// </summary>
public class HeroItem : MonoBehaviour
{
    //hero icon
    public Image heroIcon;

    //hero level
    public Text level;

    //team member hud
    public Game.HUDBar TeammateHUD;

    /// <summary>
    /// Defaults to a full bar, 1, when no value is given.
    /// </summary>
    public void InitFillAmoutValue(float value = 1f)
    {
        TeammateHUD.InitFillAmoutValue(value);
    }

    public void UpdateFillAmoutValue(float value)
    {
        TeammateHUD.UpdateFillAmoutValue(value);
    }

    public void SetHeroIcon(Sprite sprite)
    {
        heroIcon.sprite = sprite;
    }
}
