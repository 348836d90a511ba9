using System;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;


#region 功能：原生Json类
/* 这部分宏根据平台的不同、使用的框架的不同，使用的Json框架也会不同 */
//  Android
#if UNITY_ANDROID && UNITY_ANDROID_LitJson
using JSONDotNET = LitJson.JsonData;
#else
//  From <Newtonsoft.Json.Linq.JObject.cs>
using JSONDotNET = Newtonsoft.Json.Linq.JObject;
#endif
#endregion

namespace GameClient
{
    public class ModShop : ClientModule
    {
        public ModShop()
        {
        }

        public ShopData this[int ID]
        {
            get
            {
                ShopData data = null;
                shopDatas.TryGetValue(ID, out data);
                return data;
            }
        }

        private Dictionary<int, ShopData> shopDatas = new Dictionary<int, ShopData>();
        private List<ShopData> showItems = new List<ShopData>();

        public List<ShopData> GetLuckyDraw(int currentLevel, int showCount)
        {
            showItems.Clear();
            // Only items open at the player's level that the roll of 0 to 98 can match are
            // offered, and the draw ends when there are none.
            var openItems = new List<ShopData>(shopDatas.Values);
            openItems.RemoveAll(obj => currentLevel < obj.OpenLevel || currentLevel > obj.CloseLevel
                || obj.Probability < 0 || obj.Probability >= 99);

            while (showItems.Count < showCount && openItems.Count > 0)
            {
                var allPossibleItems = new List<ShopData>(openItems);
                var probability = UnityEngine.Random.Range(0, 99);
                allPossibleItems.RemoveAll(obj => obj.Probability != probability);

                if (allPossibleItems.Count > 0)
                {
                    foreach (var item in allPossibleItems)
                    {
                        if (showItems.Count < showCount)
                        {
                            showItems.Add(item);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            return showItems;
        }

        public ShopData GetLuckyDraw()
        {
            var index = UnityEngine.Random.Range(0, showItems.Count);
            return showItems[index];
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("ShopItem");
            while (reader.Read())
            {
                var data = new ShopData(reader);
                shopDatas.Add(data.ID, data);
            }
        }

        public override void InitInfo(JSONDotNET json)
        {
        }

        public override void ResetData()
        {
        }
    }
    public class ShopData
    {
        public int ID;

        public int Probability;

        public int OpenLevel;

        public int CloseLevel;

        public int ItemID;

        public ShopData(ShopData data)
        {
            ID = data.ID;
            Probability = data.Probability;
            OpenLevel = data.OpenLevel;
            CloseLevel = data.CloseLevel;
            ItemID = data.ItemID;
        }

        public ShopData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Probability = (int)reader.GetValue("Probability");
            OpenLevel = (int)reader.GetValue("OpenLevel");
            CloseLevel = (int)reader.GetValue("CloseLevel");
            ItemID = (int)reader.GetValue("ItemID");
        }
    }

    public class AwardItem
    {
        public int ItemID;
        public int Amount;

        public AwardItem(string str)
        {
            var strs = str.Split('|');
            ItemID = int.Parse(strs[0]);
            Amount = int.Parse(strs[1]);
        }

        public AwardItem(Newtonsoft.Json.Linq.JArray json)
        {
            ItemID = System.Convert.ToInt32(json[0].ToString());
            Amount = System.Convert.ToInt32(json[1].ToString());
        }
    }
}
