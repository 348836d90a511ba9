/*
 * Editor test harness. Once the client has loaded, it builds the main hero from inspector
 * settings, sets up a test map from Level and scene, and starts the game after a short wait. Awake
 * publishes the instance through ins, and Update does the setup once before StartGame runs as a
 * coroutine. The Serialize context menu logs Level as JSON.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Game
{
    /// <summary>
    /// 编辑器测试用，需要放在Game场景里面使用
    /// </summary>
    public class GameTest : MonoBehaviour
    {
        public static GameTest ins;

        public string scene;
        public string hero;
        public GameObject TestCharacter;

        public List<int> SkillIndex;

        public List<int> WeaponIndex;

        public List<string> ai;

        public GameClient.Level Level;

        public List<int> Missions;

        bool loading;

        void Awake()
        {
            ins = this;
        }

        // Use this for initialization
        void Start()
        {
            loading = true;
        }

        // Update is called once per frame
        void Update()
        {
            // Polls each frame until the client tables are ready; clearing loading makes the setup
            // run only once.
            if (loading && GameClient.Client.Inited)
            {
                loading = false;
                HeroData heroData = null;
                // When several heroes share the prefab, the last match wins.
                foreach (var item in GameClient.Client.Hero.GetAllHeros())
                {
                    if (item.Prefab.Equals(hero))
                    {
                        heroData = item;
                    }
                }
                if (heroData == null)
                {
                    // With no match, hero entry 8001 is used as a template, given the chosen
                    // prefab and no weapons or skills.
                    heroData = new HeroData(GameClient.Client.Hero[8001]);
                    heroData.Prefab = hero;
                    heroData.Weapons.Clear();
                    heroData.Skills.Clear();
                }
                HeroInfo info = new HeroInfo(heroData, 1);
                // An empty index list keeps the hero's own skills or weapons; a non-empty one
                // replaces them entirely.
                if (SkillIndex.Count > 0)
                {
                    info.Skills.Clear();
                }
                if (WeaponIndex.Count > 0)
                {
                    info.Weapons.Clear();
                }
                foreach (var index in WeaponIndex)
                {
                    WeaponInfo weapon = new WeaponInfo(GameClient.Client.Weapon[index], 1);
                    info.Weapons.Add(weapon);
                }
                // Each chosen skill is read as a saved one: equipped, at level 1, with its full
                // stock. A skill index missing from the client table throws here.
                foreach (var index in SkillIndex)
                {
                    info.Skills.Add(new GameClient.SkillInfo(new JObject { { "SkillID", index }, { "Level", 1 },
                        { "Number", GameClient.Client.Skill[index].MaxCount }, { "Equiped", true }, { "ShowIndex", 0 } }));
                }

                TestMapData data = new TestMapData();
                data.Level = Level;
                data.Scene = scene;
                TestMapInfo map = new TestMapInfo(data);

                GameClient.Client.Player.MainHeroInfo = info;
                // MapData is taken from map entry 1002, while MapInfo wraps the inspector Level
                // and scene.
                Client.Game.MapData = Client.Map[1002];
                Client.Player.HP = 1.0f;
                Client.Game.MapInfo = map;
                StartCoroutine(StartGame());
                loading = false;
            }
        }

        IEnumerator StartGame()
        {
            // Waits 0.6 seconds before starting the map and switching the UI to the game scene.
            yield return new WaitForSeconds(0.6f);
            Client.Game.MapInfo.StartGame();
            UI.MainUIController.Instance.EnterGameScene();
            yield return null;
        }

        [ContextMenu("Serialize")]
        void UseSerialize()
        {
            // Vectors inside Level are written through VectorToStringConvert.
            string rawJson = JsonConvert.SerializeObject(Level, Formatting.None, new VectorToStringConvert());
            Debug.Log(rawJson);
        }
    }

    public class TestMapData
    {
        public GameClient.Level Level;
        public string Scene;
    }
}
