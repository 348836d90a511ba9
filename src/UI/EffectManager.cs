/*
 * Plays UI effects by EffectType and loads each one on first use. The enum name is used as the
 * Resources path of the prefab, which is instantiated under this object; its ShowEffect is cached
 * in effectDic under that name, so later plays restart the same instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public enum EffectType
    {
        UpgradeEffect,
    }
    /// <summary>
    /// 道具界面特效管理
    /// </summary>
    public class EffectManager : MonoBehaviour
    {
        public static EffectManager instance;
        ///用于存储已经加载到的特效预设
        public Dictionary<string, ShowEffect> effectDic = new Dictionary<string, ShowEffect>();

        private void Awake()
        {
            instance = this;
        }
        private void Start()
        {

        }
        /// <summary>
        /// 加载特效预设
        /// </summary>
        ShowEffect LoadEffect(string pName)
        {
            //从Resource里面加载预设资源到游戏内存中
            GameObject pEffectObj = Resources.Load<GameObject>(pName);
            // Resources.Load returns null for a missing prefab, and Instantiate then throws.
            GameObject go = Instantiate(pEffectObj);
            go.transform.SetParent(this.transform);
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            ShowEffect effect = go.GetComponent<ShowEffect>();
            // Add throws if the name is already cached, which is why PlayEffect checks the
            // dictionary first.
            effectDic.Add(pName, effect);
            return effect;
        }
        /// <summary>
        /// 播放装备升级特效
        /// </summary>
        /// <param name="type"></param>
        public void PlayEffect(EffectType type)
        {
            // The key is the enum name, so UpgradeEffect looks up "UpgradeEffect".
            if (effectDic.ContainsKey(type.ToString()))
            {
                ShowEffect effect = effectDic[type.ToString()];
                effect.Show(true);
            }
            else
            {
                ShowEffect effect = LoadEffect(type.ToString());
                effect.Show(true);
            }
        }

        public void PlayEffect(EffectType type, Vector2 point)
        {
            if (effectDic.ContainsKey(type.ToString()))
            {
            }
        }

    }
}
