/*
 * Board for a newly unlocked skill weapon. Awake loads the effect prefab from Resources, and each
 * time the board is enabled it plays the unlock sound. When it is disabled it hides the effect and
 * the last shown model, if either exists.
 */
using GameClient;
using Game;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UI
{
    public class SkillWeaponUnLockBoard : MonoBehaviour
    {
        public Text Name;
        public Transform EffectPosition;
        private GameObject weapon;
        private readonly Dictionary<int, GameObject> CacheGos = new Dictionary<int, GameObject>(); //缓存武器预制
        private GameObject SubWeaponEffect;
        private GameObject EffectPrefab;

        public void Awake()
        {
            // EffectPrefab ends up null if no GameObject is found under this name in a Resources
            // folder.
            EffectPrefab = Resources.Load("SubWeaponUnLockEffect") as GameObject;
        }

        public void OnEnable()
        {
            // The sound plays on every enable, before anything else is set up.
            AudioController.Instance.SetAudio(AudioName.Aduio_Unlock, AudioState.Play);
            SkillData data = null;
            if (data != null)
            {
                Name.text = data.Name;
                switch (data.Type)
                {
                    case SkillType.HeroSubWeapon:
                        if(CacheGos.ContainsKey(data.ID))
                        {
                            weapon = CacheGos[data.ID];
                            weapon.SetActive(true);
                        }
                        else
                        {
                            weapon = CharacterUtility.GetDisplaySubWeapon(data.DisplayModel);
                            var childGO = weapon.GetComponentInChildren<Renderer>().gameObject;
                            var rot = childGO.AddComponent<Game.RotateLoop>();
                            rot.Speed = new Vector3(0, 30, 0);
                            CacheGos.Add(data.ID, weapon);
                        }
                        if (SubWeaponEffect == null)
                        {
                            if (EffectPrefab != null)
                            {
                                SubWeaponEffect = Instantiate(EffectPrefab);
                                SubWeaponEffect.transform.SetParent(EffectPosition);
                                SubWeaponEffect.transform.localPosition = Vector3.zero;
                                SubWeaponEffect.transform.localScale = Vector3.one;
                            }
                        }
                        else
                        {
                            SubWeaponEffect.SetActive(true);
                        }

                        BackgroundRoot.instance.mainWeaponShow.Show(weapon);
                        DisplayConfig displayconfig = weapon.GetComponent<DisplayConfig>();
                        weapon.transform.localPosition = displayconfig.DisplayPos;
                        weapon.transform.localEulerAngles = displayconfig.DisplayRot;
                        break;
                    case SkillType.MagicPropSkill:
                        if(CacheGos.ContainsKey(data.ID))
                        {
                            weapon = CacheGos[data.ID];
                            weapon.SetActive(true);
                        }
                        else
                        {
                            weapon = CharacterUtility.GetDisplayMagicWeapon(data.DisplayModel);
                            var childGO = weapon.GetComponentInChildren<Renderer>().gameObject;
                            if (childGO != null)
                            {
                                var rot = childGO.AddComponent<Game.RotateLoop>();
                                rot.Speed = new Vector3(0, 30, 0);
                            }
                            CacheGos.Add(data.ID, weapon);
                        }
                        BackgroundRoot.instance.mainWeaponShow.Show(weapon);
                        break;
                }
            }
        }
        public void OnDisable()
        {
            // Either reference may be null here, so each one is checked before it is hidden.
            if (SubWeaponEffect != null)
            {
                SubWeaponEffect.SetActive(false);
            }
            if (weapon != null)
            {
                weapon.SetActive(false);
            }
        }
    }
}
