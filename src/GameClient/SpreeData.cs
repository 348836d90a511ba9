using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace GameClient
{
    /// <summary>
    /// A gift pack sent by the server: {"ID", "SpreeName", "BtnName", "IsHot", "IsBuyMore",
    /// "Contents": [[itemId, amount], ...], "CostType", "PayCode", "Price" (hundredths)}.
    /// </summary>
    public class SpreeData
    {
        public int ID;
        public string SpreeName;
        public string BtnName;
        public bool IsHot;
        public bool IsBuyMore;
        public List<AwardItem> Contents = new List<AwardItem>();
        public CostInfo CostInfo;

        public SpreeData(JObject json)
        {
            ID = (int)json["ID"];
            SpreeName = (string)json["SpreeName"];
            BtnName = (string)json["BtnName"];
            IsHot = (bool)json["IsHot"];
            IsBuyMore = (bool)json["IsBuyMore"];
            foreach (JToken item in (JArray)json["Contents"])
            {
                Contents.Add(new AwardItem((JArray)item));
            }
            CostInfo = new CostInfo((CostType)(int)json["CostType"], (int)json["PayCode"], (int)json["Price"]);
        }
    }

    /// <summary>
    /// Which packs are offered at a show point: {"Point", "FreeSpreeID", "RMBSpreeID"}, 0 for none.
    /// </summary>
    public class SpreeShowInfo
    {
        public ShowPoint Point;
        public int FreeSpreeID;
        public int RMBSpreeID;

        public SpreeShowInfo(JObject json)
        {
            Point = (ShowPoint)(int)json["Point"];
            FreeSpreeID = (int)json["FreeSpreeID"];
            RMBSpreeID = (int)json["RMBSpreeID"];
        }
    }
}
