using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameClient;
using System.Diagnostics;

namespace Game
{
    /// <summary>
    /// One step along a road line, wrapping its spawn area.
    /// </summary>
    [Serializable]
    public class RoadArea
    {
        public SpawnArea SpawnArea;
    }

    /// <summary>
    /// 道路路线 道路其中只有一条作为刷怪路线
    /// </summary>
    public class RoadLine : MonoBehaviour
    {
        public List<RoadArea> Areas;

        //where player stand
        private RoadArea CurrentRoadArea { get { return Areas[areaIndex]; } }
        /// <summary>
        /// Index into Areas. NextArea and SetCurrentArea do no bounds check, and CurrentRoadArea
        /// throws once the index is outside the list.
        /// </summary>
        private int areaIndex;//the area location where player at
        private int maxAreaIndex;//max area can be there , when the value is area excel id max

        public Transform CurrentAreaHeroSpawnPoint { get { return CurrentSpawnArea.HeroSpawnPos; } }//npc出生
        public Transform CurrentAreaBossSpawnPoint { get { return CurrentSpawnArea.BossSpawnPos; } }//boss出生

        //current progress spawn area
        //can  only be one , because when client loading sence , last area exit ,so next area can't enter
        public SpawnArea CurrentSpawnArea
        {
            get
            {
                return CurrentRoadArea.SpawnArea;
            }
        }

        /// <summary>
        /// Returns null at the last scene area. Note this is the length of Areas, not the level
        /// data length.
        /// </summary>
        public SpawnArea NextSpawnArea
        {
            get
            {
                if (areaIndex + 1 < Areas.Count)
                {
                    return Areas[areaIndex + 1].SpawnArea;
                }
                return null;
            }
        }

        public SpawnArea PreSpawnArea
        {
            get
            {
                if (areaIndex > 0)
                {
                    return Areas[areaIndex - 1].SpawnArea;
                }
                return null;
            }
        }

        public void NextArea()
        {
            areaIndex++;
        }

        public void SetCurrentArea(int index)
        {
            areaIndex = index;
        }

        /// <summary>
        /// 初始化刷区域
        /// </summary>
        /// <param name="data"></param>
        public void InitWithSpawnAreaDatas(Level data)
        {
            // More level areas than scene areas is only logged. maxAreaIndex still follows the
            // level data.
            if (data.AreaData.Count > Areas.Count)
            {
                UnityEngine.Debug.LogError("[Game] Level Spawn Area Data Great Than Scene Design Data Area Count = " + data.AreaData.Count + " But Areas Cout = " + Areas.Count);
            }
            // Empty level data gives -1, so LastArea is never true for indexes from 0 up.
            maxAreaIndex = data.AreaData.Count - 1;
        }

        /// <summary>
        /// The end is decided by the level data count, not by Areas.Count.
        /// </summary>
        public bool LastArea()
        {
            return areaIndex == maxAreaIndex;
        }
    }
}
