/*
 * Shows one skill in the shop and runs its single action button, which buys a locked skill or
 * toggles equip on an unlocked one. Selection, buy and equip events go to listeners such as the
 * tutorial. After each action the panel, the shop list and the top board are refreshed.
 */
using GameClient;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace UI
{
public class SkillWeaponDetail : MonoBehaviour
{
    public Image weapon;
    public Text Name;
    public Text proile;
    public Image Price;
    public Button Equip;
    public Text salesText;

    SkillData Data;
    SkillInfo info;
    Vector3 position;

    public Action<SkillData> OnSkillSelected;
    public Action<SkillData> OnSkillBuy;
    public Action<SkillData> OnSkillEquip;
    public Action OnBuyClick;
    public Action OnEquipeBtnClick;

    GameObject effect;

	void Awake()
	{
        // Caches the anchored position so OnDisable can put the panel back; the one button always
        // routes to OnBuy, which decides between buying and equipping.
        position = transform.rectTransform().anchoredPosition;
        Equip.onClick.AddListener(OnBuy);
	}

    /// <summary>
    /// OnSkillSelected fires before Data changes, so listeners get the new item while the panel
    /// still holds the old one; any unlock effect from the previous skill is then destroyed.
    /// </summary>
    public void UpdateInfo(SkillData data)
    {
        if (OnSkillSelected != null)
        {
            OnSkillSelected(data);
        }
        Data = data;
        weapon.sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Skill_" + data.ID);
        Name.text = data.Name;
        proile.text ="　　" + data.Introduce;
        if (effect != null)
        {
            Destroy(effect);
        }
        UpdateInfo();
    }

    void UpdateInfo()
    {
        info = Data.MySkillInfo;

        // For an unlocked skill, OnSkillBuy is raised on every refresh, not only after a purchase.
        if (Data.MySkillInfo.Unlocked)
        {
            if (OnSkillBuy != null)
            {
                OnSkillBuy(Data);
            }
            Price.gameObject.SetActive(false);
            if (info.Equiped)
            {
                Equip.GetComponentInChildren<Text>().text = "卸载";
            }
            else
            {
                Equip.GetComponentInChildren<Text>().text = "装备";
            }
        }
        else
        {
            Price.gameObject.SetActive(true);
            // A locked skill's price is read from Client.Item by skill ID.
            Price.GetComponentInChildren<Text>().text = Client.Item[Data.ID].price.ToString();
            Equip.GetComponentInChildren<Text>().text = "购买";
            if (Data.ID == 5003)
            {
                if (Client.Item[Data.ID] == null) { Debug.LogError("111 "); }
                salesText.text = "原价" + Client.Item[Data.ID].price;
                salesText.gameObject.SetActive(true);
                Price.GetComponentInChildren<Text>().text = "免费";
            }
            else
            {
                salesText.gameObject.SetActive(false);
            }
            salesText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// For an unlocked skill, OnEquipeBtnClick fires first, then equip toggles, and OnSkillEquip
    /// fires only on equip. For a locked skill, OnBuyClick fires and BuySkill reports success
    /// through its callback.
    /// </summary>
    public void OnBuy()
    {
        var info = Data.MySkillInfo;
        if (Data.MySkillInfo.Unlocked)
        {
            if (OnEquipeBtnClick != null)
            {
                OnEquipeBtnClick();
            }
            if (info != null)
            {
                if (info.Equiped)
                {
                    AudioController.Instance.SetAudio(AudioName.Audion_UnEquip, AudioState.Play);
                    Data.MySkillInfo.UnEuquip(null);
                }
                else
                {
                    AudioController.Instance.SetAudio(AudioName.Audio_Weapon_Equip, AudioState.Play);
                    Data.MySkillInfo.Euquip(null);
                    if (OnSkillEquip!=null)
                    {
                        OnSkillEquip(Data);
                    }
                }
            }
            ShopEquipBoard.instance.UpdateItemInfo();
        }
        else
        {
            if (OnBuyClick != null)
            {
                OnBuyClick();
            }       
            info.BuySkill((t) =>
            {
                if (t)
                {
                    AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
                    // The unlock effect is loaded from Data.UnLockEffect and placed at the
                    // parent's local origin at unit scale; it lives until the next selection or
                    // OnDisable.
                    GameObject go = Resources.Load(Data.UnLockEffect) as GameObject;
                    if (go != null)
                    {
                        effect = Instantiate(go);
                        effect.transform.parent = transform.parent;
                        effect.transform.localScale = Vector3.one;
                        effect.transform.localPosition = Vector3.zero;
                    }
                    MainUIController.Instance.Show(TipType.Notice, "购买成功");
                    if (OnSkillBuy != null)
                    {
                        OnSkillBuy(Data);
                    }
                }
                else
                {
                    AudioController.Instance.SetAudio(AudioName.Audio_Error, AudioState.Play);
                    MainUIController.Instance.Show(TipType.Notice, "钻石不足");
                }
            });
        }

        // These refreshes run right after BuySkill returns, so they show the purchase only if its
        // callback has already run.
        if (ShopTopBoard.Ins != null)
        {
            ShopTopBoard.Ins.UpdateInfo();
        }
        UpdateInfo();
    }

    void OnDisable() {
        transform.rectTransform().anchoredPosition = position;
        if (effect != null)
        {
            Destroy(effect);
        }
    }
}
}
