/*
 * Shows a newly unlocked item as a rotating 3D model. Awake builds one hidden unlock effect under
 * EffectPosition. The UpdateInfo coroutine waits one second, plays the unlock sound, shows the
 * child objects, hides every cached model and then shows the model for Data in the shared
 * mainWeaponShow view at CameraPosition. Each model is created once per ID and kept in CacheGos,
 * and OnDisable hides what was shown and moves the camera back to originalCameraPosition.
 */
using Game;
using GameClient;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class MainWeaponUnLockBoard : MonoBehaviour
    {
        public Vector3 CameraPosition;
        public Transform EffectPosition;
        public GameObject EffectPrefab;
        public Text Name;

        private GameObject WeaponEffect;
        /// <summary>
        /// Models keyed by item ID; an entry is added the first time an ID is shown and is later
        /// reused, only toggled active.
        /// </summary>
        readonly Dictionary<int, GameObject> CacheGos = new Dictionary<int, GameObject>(); //缓存武器预制
        /// <summary>
        /// Camera position put back in OnDisable, undoing the CameraPosition set while a model is
        /// shown.
        /// </summary>
        public Vector3 originalCameraPosition;
        private GameObject weapon;
        public List<GameObject> childs;

        private ItemData Data;

        public void Awake()
        {
            // Created once per board and after that only toggled; the main and sub weapon cases
            // switch it on, the magic weapon case leaves it off.
            WeaponEffect = Instantiate(EffectPrefab);
            WeaponEffect.transform.SetParent(EffectPosition);
            WeaponEffect.transform.localPosition = Vector3.zero;
            WeaponEffect.transform.localScale = Vector3.one;
            WeaponEffect.SetActive(false);
        }

        public void OnEnable()
        {
        }

        /// <summary>
        /// Must be run as a coroutine, and nothing visible happens until the one-second wait ends.
        /// </summary>
        public IEnumerator UpdateInfo()
        {
            yield return new WaitForSeconds(1);
            AudioController.Instance.SetAudio(AudioName.Aduio_Unlock, AudioState.Play);

            foreach (var child in childs)
            {
                child.SetActive(true);
            }
            // All cached models are hidden first, so only the one chosen below stays visible.
            foreach (var go in CacheGos)
            {
                go.Value.SetActive(false);
            }
            // Cleared so that, when Data is null, OnDisable does not hide a model left from an
            // earlier call.
            weapon = null;
            if (Data != null)
            {
                // On a miss weapon stays null, and the matching case below creates the model and
                // caches it.
                CacheGos.TryGetValue(Data.ID, out weapon);
                switch (Data.Type)
                {
                    case ItemType.MainWeapon:

                        if (weapon == null)
                        {

                            weapon = CharacterUtility.GetMainWeapon(GameClient.Client.Weapon[Data.ID].Prefab);
                            var childGO = weapon.GetComponentInChildren<MeshRenderer>().gameObject;
                            // The spin goes on the object holding the first MeshRenderer found,
                            // and only when the model is first created, so a cached model keeps a
                            // single RotateLoop.
                            var rot = childGO.AddComponent<Game.RotateLoop>();
                            rot.Speed = new Vector3(0, 30, 0);
                            CacheGos.Add(Data.ID, weapon);
                        }
                        Debug.Log("主武器被创建");
                        WeaponEffect.SetActive(true);

                        BackgroundRoot.instance.mainWeaponShow.SetCameraPos(CameraPosition);
                        BackgroundRoot.instance.mainWeaponShow.Show(weapon);
                        break;
                    case ItemType.SubWeapon:
                        if (weapon == null)
                        {
                            weapon = CharacterUtility.GetDisplaySubWeapon(GameClient.Client.Skill[Data.ID].DisplayModel);
                            var childGO = weapon.GetComponentInChildren<Renderer>().gameObject;
                            var rot = childGO.AddComponent<Game.RotateLoop>();
                            rot.Speed = new Vector3(0, 30, 0);
                            CacheGos.Add(Data.ID, weapon);
                        }
                        Debug.Log("副武器被创建");
                        WeaponEffect.SetActive(true);

                        BackgroundRoot.instance.mainWeaponShow.SetCameraPos(CameraPosition);
                        BackgroundRoot.instance.mainWeaponShow.Show(weapon);
                        // The position and rotation from the model's DisplayConfig are written
                        // after Show, so they are the last values set on its transform.
                        DisplayConfig displayConfig = weapon.GetComponent<DisplayConfig>();
                        weapon.transform.localPosition = displayConfig.DisplayPos;
                        weapon.transform.localEulerAngles = displayConfig.DisplayRot;
                        break;
                    case ItemType.MagicWeapon:
                        if (weapon == null)
                        {
                            weapon = CharacterUtility.GetDisplayMagicWeapon(GameClient.Client.Skill[Data.ID].DisplayModel);
                            var childGO = weapon.GetComponentInChildren<Renderer>().gameObject;
                            if (childGO != null)
                            {
                                var rot = childGO.AddComponent<Game.RotateLoop>();
                                rot.Speed = new Vector3(0, 30, 0);
                            }
                            CacheGos.Add(Data.ID, weapon);
                        }
                        Debug.Log("法器被创建了");
                        BackgroundRoot.instance.mainWeaponShow.SetCameraPos(CameraPosition);
                        BackgroundRoot.instance.mainWeaponShow.Show(weapon);
                        break;
                }
                Name.text = Data.Name; 
            }
        }

        public void OnDisable()
        {
            foreach (var child in childs)
            {
                child.SetActive(false);
            }
            WeaponEffect.SetActive(false);
            if (weapon != null)
            {
                weapon.SetActive(false);
            }
            // Restores the camera even when no model was shown.
            BackgroundRoot.instance.mainWeaponShow.SetCameraPos(originalCameraPosition);
        }
    }
}
