/*
 * Weapon detail panel for the shop. UpdateInfo(WeaponData) stores the weapon and sets its icon,
 * star display and fragment icon, then the parameterless UpdateInfo fills the fragment count,
 * buttons and stats. The upgrade button upgrades an unlocked weapon up to level 30 or buys a
 * locked one, and reports results through OnUpgradeClick and OnBuyCallBack. The equip button
 * equips an unlocked weapon, and OnDisable destroys the spawned effects and restores the panel's
 * starting position.
 */
using GameClient;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class WeaponDetail : MonoBehaviour
    {
        /// <summary>
        /// Data and info are set only by UpdateInfo(WeaponData), which must run before the
        /// parameterless UpdateInfo or either button handler.
        /// </summary>
        private WeaponData Data;
        private GameObject EffectPrefab;

        public Button Equipe;
        public Text Fire;
        public Image FiveStar;

        public Text Price;

        public List<Image> Stars;
        public Button Upgrade;
        public Image Weapon;

        private WeaponInfo info;

        public Text level;

        public Text name;
        /// <summary>
        /// Anchored position captured in Awake and restored in OnDisable.
        /// </summary>
        private Vector3 position;


        public Text range;

        public Text rate;
        public Text speed;

        /// <summary>
        /// Level-up effect instances, placed under this panel's parent and destroyed on disable.
        /// </summary>
        private readonly List<GameObject> Effects = new List<GameObject>();
        public Action<WeaponData> OnWeaponSelected;
        public Action OnEquipeCallBack;
        /// <summary>
        /// OnBuyCallBack and OnUpgradeClick are invoked without a null check, so both must be
        /// assigned before the upgrade button is used.
        /// </summary>
        public Action<bool> OnBuyCallBack;
        public Action<bool, WeaponData> OnUpgradeClick;

        public Image Fragment;

        public Text FragmentAmount;
        public Text FragmentPrice;
        private GameObject Effect;

        private int stars;

        private void Awake()
        {
            position = transform.rectTransform().anchoredPosition;
            Upgrade.onClick.AddListener(OnUpgrade);
            Equipe.onClick.AddListener(OnEquipe);

            // If the asset is missing or is not a GameObject, EffectPrefab stays null and upgrades
            // run without the effect.
            EffectPrefab = Resources.Load("wuqishengji") as GameObject;
        }

        /// <summary>
        ///     更新武器信息
        /// </summary>
        /// <param name="data"></param>
        public void UpdateInfo(WeaponData data)
        {
            // Listeners are called before any field changes, so Data still holds the previously
            // shown weapon.
            if (OnWeaponSelected != null)
            {
                OnWeaponSelected(data);
            }
            Data = data;
            info = Data.MyWeaponInfo;
            Weapon.sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_ShopBoard_MainWeapon_" + data.ID);
            // Fewer than five stars lights that many star images, for example 3 lights Stars[0] to
            // Stars[2]. Five or more hides them all and shows the single five-star image instead.
            stars = data.Stars;
            foreach (Image image in Stars)
            {
                image.gameObject.SetActive(false);
            }
            FiveStar.gameObject.SetActive(false);
            if (stars < 5)
            {
                for (int i = 0; i < stars; i++)
                {
                    Stars[i].gameObject.SetActive(true);
                }
            }
            else if (stars >= 5)
            {
                FiveStar.gameObject.SetActive(true);
            }

            if (Effect != null)
            {
                Destroy(Effect);
            }

            // The fragment sprite name ends with the star count, so 3 stars gives
            // Icon_MainWeapon_Fragment3.
            Fragment.sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_MainWeapon_Fragment" + stars);
            UpdateInfo();
        }

        /// <summary>
        ///     更新武器信息
        /// </summary>
        public void UpdateInfo()
        {
            name.text = Data.Name;
            // The fragment type is picked by position stars - 1 from the dictionary's values, and
            // its count is then looked up by that type. This needs at least one star, no more
            // stars than fragment types, and values that enumerate in star order.
            var fragments = new List<Fragment>(Client.Player.Fragments.Values);
            ItemType itemType = fragments[stars - 1].type;
            Fragment fragmentdata = Client.Player.Fragments[itemType];
            FragmentAmount.text = fragmentdata.Number.ToString();

            // Unlocked weapons show their current stats, upgrade price and fragment cost. Locked
            // weapons show the base Data stats and the item price, and hide the equip button.
            if (Data.MyWeaponInfo.Unlocked)
            {
                Equipe.gameObject.SetActive(true);
                if (info.Equiped)
                {
                    Equipe.interactable = false;
                    Equipe.GetComponentInChildren<Text>().text = "已装备";
                }
                else
                {
                    Equipe.interactable = true;
                    Equipe.GetComponentInChildren<Text>().text = "装备";
                }
                Upgrade.interactable = true;
                Upgrade.GetComponentInChildren<Text>().text = "升级";

                level.text = "LV:" + info.Level;
                Fire.text = info.Damge.ToString();
                speed.text = info.FireRate + "/s";
                rate.text = info.CritRate + "%";
                range.text = info.ShootRange + "m";
                Price.text = Data.MyWeaponInfo.UpgradePrice.ToString();
                FragmentPrice.text = Data.MyWeaponInfo.UpgraderFragment.ToString();
            }
            else
            {
                level.text = "LV:0";
                Fire.text = Data.Damage_a + "";
                speed.text = Data.FireRate_a + "/s";
                rate.text = Data.CritRate_a + "%";
                range.text = Data.ShootRange_a + "m";
                Upgrade.interactable = true;
                // For a locked weapon the upgrade button serves as the buy button, and OnUpgrade
                // branches on the same Unlocked flag.
                Upgrade.GetComponentInChildren<Text>().text = "购买";
                Equipe.gameObject.SetActive(false);
                Price.text = Data.ItemData.price.ToString();
            }
        }

        /// <summary>
        ///     升级武器，未解锁时购买
        /// </summary>
        public void OnUpgrade()
        {
            if (Data.MyWeaponInfo.Unlocked)
            {
                // Level 30 is the cap; at 30 or above only the notice is shown and Upgrade is not
                // called.
                if (info.Level >= 30)
                {
                    MainUIController.Instance.Show(TipType.Notice, "已达到等级上限");
                }
                else
                {
                    // Success plays the level-up sound, spawns the effect and shows a notice. Any
                    // failure plays the error sound and shows the insufficient-funds notice, and
                    // OnUpgradeClick runs in both cases.
                    info.Upgrade(s =>
                    {
                        if (s)
                        {
                            AudioController.Instance.SetAudio(AudioName.Audio_Weapon_LevelUp,AudioState.Play);
                            if (EffectPrefab != null)
                            {
                                var t = Instantiate(EffectPrefab);
                                t.transform.localScale = Vector3.one;
                                // Assigning parent directly keeps the effect's world position, and
                                // because it sits beside the panel rather than inside it,
                                // OnDisable destroys it explicitly.
                                t.transform.parent = transform.parent;
                                Effects.Add(t);
                            }

                            MainUIController.Instance.Show(TipType.Notice, "升级成功");
                        }
                        else
                        {
                            AudioController.Instance.SetAudio(AudioName.Audio_Error,AudioState.Play);
                            MainUIController.Instance.Show(TipType.Notice, "美元不足");
                        }
                        OnUpgradeClick(s, info.Data);
                    });
                }
            }
            else
            {
                // Buying reports through the callback the same way, and OnBuyCallBack receives the
                // result whether or not it succeeded.
                info.BuyWeapon(b =>
                {
                    if (b)
                    {
                        AudioController.Instance.SetAudio(AudioName.Audio_Buy,AudioState.Play);
                        MainUIController.Instance.Show(TipType.Notice, "购买成功");
                    }
                    else
                    {
                        AudioController.Instance.SetAudio(AudioName.Audio_Error,AudioState.Play);
                        MainUIController.Instance.Show(TipType.Notice, "美元不足");
                    }
                    OnBuyCallBack(b);
                });
            }
            // ShopTopBoard may be absent. Both refreshes run after the request is started, in
            // either branch, and also when the level cap was hit.
            if (ShopTopBoard.Ins != null)
            {
                ShopTopBoard.Ins.UpdateInfo();
            }
            UpdateInfo();
        }

        /// <summary>
        ///     装备武器。
        /// </summary>
        public void OnEquipe()
        {
            // A locked weapon only shows a notice, and OnEquipeCallBack is not invoked for it.
            if (info.Unlocked == false)
            {
                MainUIController.Instance.Show(TipType.Notice, "请先购买武器");
                return;
            }
            // The callback runs before equipping, and also when the weapon is already equipped.
            if (OnEquipeCallBack != null)
            {
                OnEquipeCallBack();
            }
            // Equipping is not a toggle: clicking the equipped weapon only shows the notice that
            // one weapon must be carried.
            if (info.Equiped == false)
            {
                AudioController.Instance.SetAudio(AudioName.Audio_Weapon_Equip, AudioState.Play);
                info.Euquip(null);
            }
            else
            {
                MainUIController.Instance.Show(TipType.Notice, "必须携带一把武器");
            }
            // ShopEquipBoard.instance is used without a null check, so that board must exist
            // whenever this panel can be clicked.
            ShopEquipBoard.instance.UpdateItemInfo();
            UpdateInfo();
        }

        private void OnDisable()
        {
            // Every recorded effect is destroyed and the list emptied, so re-enabling starts with
            // no leftover effects.
            foreach (GameObject effect in Effects)
            {
                Destroy(effect);
            }
            Effects.Clear();
            transform.rectTransform().anchoredPosition = position;
            if (Effect != null)
            {
                Destroy(Effect);
            }
        }

        private void OnDestroy()
        {
            Upgrade.onClick.RemoveAllListeners();
        }
    }
}
