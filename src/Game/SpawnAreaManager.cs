/*
 * A singleton that owns every SpawnArea and the route through them. SetRoadLine turns a
 * '|'-separated list of one-based area numbers into the ordered roadLine. currentAreaIndex is a
 * position in that list, read by CurrentSpawnArea and NextSpawnArea. SpawnArea writes nowAreaIndex
 * and lastAreaIndex when the hero enters an area. The other methods close areas or show and hide
 * save and teleport points across all areas.
 */
using GameClient;
using HeavyDutyInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using UnityEngine;

namespace Game
{
    public class SpawnAreaManager : MonoBehaviour
    {
        public static SpawnAreaManager Ins;

        public List<SpawnArea> Areas;
        private List<SpawnArea> roadLine = new List<SpawnArea>();

        public Transform CurrentAreaHeroSpawnPoint
        {
            get
            {
                return CurrentSpawnArea.HeroSpawnPos;
            }
        }

        public Transform CurrentAreaBossSpawnPoint
        {
            get
            {
                return CurrentSpawnArea.BossSpawnPos;
            }
        }

        public int currentAreaIndex;
        public int lastAreaIndex = -1;
        public int nowAreaIndex = 0;
        private int maxAreaIndex;

        private void Awake()
        {
            // Ins stays null until this runs. The indices start at the first route position, with
            // no previous area.
            Ins = this;
            currentAreaIndex = 0;
            nowAreaIndex = 0;
            lastAreaIndex = -1;
        }

        public void SetRoadLine(string seq)
        {
            roadLine.Clear();
            // Example: "3|1|2" yields Areas[2], Areas[0], Areas[1]. A number outside
            // 1..Areas.Count is logged and skipped, while a non-numeric piece makes int.Parse
            // throw.
            string[] str = seq.Split('|');
            int[] intArray = new int[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                intArray[i] = int.Parse(str[i]);
            }
            for (int i = 0; i < intArray.Length; i++)
            {
                var index = intArray[i] - 1;
                if (index >= 0 && index < Areas.Count)
                {
                    roadLine.Add(Areas[index]);
                    if (Client.ShowLog)
                        Debug.Log("[Game] Road line ad area index " + index);
                }
                else
                {
                    Debug.LogError("[Game] Index out of index " + index);
                }
            }
            maxAreaIndex = intArray.Length - 1;
        }

        public SpawnArea CurrentSpawnArea
        {
            get
            {
                // This throws if SetRoadLine has not filled the route up to currentAreaIndex.
                return roadLine[currentAreaIndex];
            }
        }

        public SpawnArea NextSpawnArea
        {
            get
            {
                // At the last route position this returns null.
                if (currentAreaIndex + 1 < roadLine.Count)
                {
                    return roadLine[currentAreaIndex + 1];
                }
                return null;
            }
        }

        [Button("CreateNewArea", "CreateNewArea", true)]
        public bool val1;

        public void CloseAllArea()
        {
            for (int i = 0; i < Areas.Count; i++)
            {
                Areas[i].CloseArea();
            }
        }

        public void CloseOtherExcept(SpawnArea area)
        {
            for (int i = 0; i < Areas.Count; i++)
            {
                // Only areas currently open are closed, but teleports and save points are turned
                // off in every area, including the one passed in.
                if (Areas[i] != area && Areas[i].Open)
                {
                    Areas[i].CloseArea();
                }
                Areas[i].DisableTeleportTrigger();
                Areas[i].DisableShopPoint();
            }
        }

        [ContextMenu("Show All Save Point")]
        public void ShowAllSavePoint()
        {
            for (int i = 0; i < Areas.Count; i++)
            {
                Areas[i].ShowAreaShopPoint();
            }
        }

        [ContextMenu("Disable All Save Point")]
        public void DisableAllSavePoint()
        {
            for (int i = 0; i < Areas.Count; i++)
            {
                Areas[i].DisableShopPoint();
            }
        }

        [ContextMenu("Show All Teleport Point")]
        public void ShowAllTelePort()
        {
            for (int i = 0; i < Areas.Count; i++)
            {
                // Survival mode enables every teleport trigger, ignoring showInLevelMode.
                Areas[i].ShowTeleportTrigger(GameMode.Survival);
            }
        }

        [ContextMenu("Disable All Teleport Point")]
        public void DisableAllTelePort()
        {
            for (int i = 0; i < Areas.Count; i++)
            {
                Areas[i].DisableTeleportTrigger();
            }
        }
    }
}
