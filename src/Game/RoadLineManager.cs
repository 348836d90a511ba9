/*
 * Scene singleton holding the road lines; ChooseRoadLine takes a 1-based index, so 1 selects
 * RoadLines[0], and keeps the choice.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// 道路管理
    /// </summary>
    public class RoadLineManager : MonoBehaviour
    {
        public static RoadLineManager Ins;
        public List<RoadLine> RoadLines;

        private RoadLine CurrentRoadLine;

        void Awake()
        {
            Ins = this;
        }

        public RoadLine ChooseRoadLine(int index)
        {
            CurrentRoadLine = RoadLines[index - 1];
            return CurrentRoadLine;
        }
    }
}
