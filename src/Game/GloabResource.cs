/*
 * Holds prefab and effect references assigned in the Inspector behind a static Ins set in Awake.
 * SkillIndictor reads the two indicator prefabs through Ins, so this object must have woken before
 * an indicator is shown.
 */
using UnityEngine;

namespace Game
{
    public class GloabResource : MonoBehaviour
    {
        public static GloabResource Ins;

        public GameObject AllyHud;
        public GameObject EnemyHud;
        public GameObject HUDTextNormal;
        public GameObject HUDTextCrit;
        public GameObject HUDTextHeroHurt;
        public GameObject HUDTextCure;
        public GameObject HUDLevelUp;
        public GameObject HUDGetItem;
        public GameObject CircleSkillIndicator;
        public GameObject LineSkillIndicator;
        public GameObject DropCoinGo;
        public GameObject StoryEffect;
        public GameObject ReviveEffect;
        public GameObject LevelUpEffect;
        public GameObject SavePointEffect;
        public GameObject TeleportEffect;
        public SkillBase KillAllEnemyEffect;
        public GameObject Cure;
        public GameObject BuffSpeed;

        private void Awake()
        {
            Ins = this;
        }
    }
}
