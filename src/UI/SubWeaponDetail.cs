/*
 * Shows one sub-weapon, a stackable item with an owned count and a per-item cap, and handles its
 * separate buy and equip buttons. A buy adds one unit up to MaxCount, and equipping is capped at
 * three sub-weapon skills on the hero. Both actions raise callbacks that the tutorial uses to
 * advance its steps, and both restore the panel's state through the private UpdateInfo.
 */
using GameClient;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

namespace UI
{
public class SubWeaponDetail : MonoBehaviour
{
    public Button Buy;
    public SkillData Data;
    public Button Equiped;
    public Text MaxCount;

    public Text Name;
    public Text Price;
    public Text count;
    public Text Tip;
    public SkillInfo info;
    Vector3 position;
    public Text proile;
    public Image weapon;

    public System.Action<SkillData> OnSubWeaponSelected;

    public System.Action<bool> OnBuyCallBack;
    public System.Action OnEuqipeCallBack;

    void Awake()
    {
        position = transform.rectTransform().anchoredPosition;
        Equiped.onClick.AddListener(OnEquipe);
        Buy.onClick.AddListener(OnBuy);
    }

    /// <summary>
    /// Raises OnSubWeaponSelected before storing the data, then fills the fixed fields; MaxCount is
    /// shown as "/N" beside the owned count.
    /// </summary>
    public void UpdateInfo(SkillData data)
    {
        if (OnSubWeaponSelected != null)
        {
            OnSubWeaponSelected(data);
        }
        Data = data;
        weapon.sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Skill_" + data.ID);
        Name.text = data.Name;
        proile.text = "　　" + data.Introduce;
        MaxCount.text = "/" + data.MaxCount;
        UpdateInfo();
    }
    
    /// <summary>
    /// Re-read after each action, so the count, price and equip label follow the current SkillInfo.
    /// </summary>
    private void UpdateInfo()
    {
        info = Data.MySkillInfo;
        Buy.gameObject.SetActive(true);
        if (info.Equiped)
        {
            Equiped.GetComponentInChildren<Text>().text = "卸载";
        }
        else
        {
            Equiped.GetComponentInChildren<Text>().text = "装备";
        }
        Equiped.interactable = true;
        count.text = info.number.ToString();
        Price.text = Data.ItemData.price.ToString();
    }

    /// <summary>
    /// OnEuqipeCallBack fires before equip state changes, so listeners still see the guide as it
    /// was before the click.
    /// </summary>
    public void OnEquipe()
    {
        if (OnEuqipeCallBack != null)
        {
            OnEuqipeCallBack();
        }
        if (info != null)
        {
            if (info.Equiped)
            {                
                AudioController.Instance.SetAudio(AudioName.Audion_UnEquip, AudioState.Play);
                info.UnEuquip(null);
            }
            else
            {
                // Counts the sub-weapon skills the hero holds. The tip is picked from the count
                // before equipping, so it describes the slots left after this equip; a count of 2
                // means this equip fills the third and last slot.
                int count = Client.Player.MainHeroInfo.Skills.Count(s => s.Data.Type == SkillType.HeroSubWeapon);
                if (count<3)
                {
                    AudioController.Instance.SetAudio(AudioName.Audio_Weapon_Equip, AudioState.Play);
                    if (count == 0)
                    {
                        Tip.gameObject.SetActive(true);
                        Tip.text = "还能装备两种武器";
                    }
                    if (count == 1)
                    {
                        Tip.gameObject.SetActive(true);
                        Tip.text = "还能装备一种武器";
                    }
                    if (count == 2)
                    {
                        Tip.gameObject.SetActive(true);
                        Tip.text = "已装满";
                    }
                    info.Euquip(null);
                }
                else
                {
                    MainUIController.Instance.Show(TipType.Notice, "最多装备三种副武器");
                }
            }
            UpdateInfo();
            ShopEquipBoard.instance.UpdateItemInfo();
        }
    }
    
    /// <summary>
    /// Buys a single unit while below MaxCount. OnBuyCallBack always fires: with false when the cap
    /// is reached or info is null, and with the callback's result only if info.Buy ran that
    /// callback before returning.
    /// </summary>
    public void OnBuy()
    {
        bool IsBuySuccess = false;
        if (info != null)
        {
            if (info.number < Data.MaxCount)
            {
                info.Buy(1, t =>
                {
                    IsBuySuccess = t;
                    if (t)
                    {
                        AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
                        MainUIController.Instance.Show(TipType.Notice, "购买成功");                        
                        UpdateInfo();
                    }
                    else
                    {
                        AudioController.Instance.SetAudio(AudioName.Audio_Error, AudioState.Play);
                        MainUIController.Instance.Show(TipType.Notice, "美元不足");
                    }
                });
            }
            else
            {
                AudioController.Instance.SetAudio(AudioName.Audio_Error, AudioState.Play);
                MainUIController.Instance.Show(TipType.Notice, "已达购买上限");
            }
        }

        if (OnBuyCallBack != null)
        {
            OnBuyCallBack(IsBuySuccess);
        }
        if (ShopTopBoard.Ins!=null)
		{
			ShopTopBoard.Ins.UpdateInfo();
		}
    }

    void OnDisable()
    {
        transform.rectTransform().anchoredPosition = position;
    }
}
}
