/*
 * Client module that loads the IAP table into a dictionary keyed by ID. It offers lookup by ID, a
 * pick of the offer that covers a diamond count, and every offer sorted by Amount from largest to
 * smallest.
 */
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace GameClient
{
    public class ModIAP : ClientModule
    {
        Dictionary<int, IAPData> iapDatas = new Dictionary<int, IAPData>();

        public IAPData this[int ID]
        {
            get
            {
                IAPData data = null;
                iapDatas.TryGetValue(ID, out data);
                return data;
            }
        }

        /// <summary>
        /// Sorts a copy by Amount ascending and returns the first offer whose Amount is strictly
        /// greater than count; if none is, it returns the largest. With Amounts 60, 300 and 980,
        /// count 300 gives 980 and count 1000 also gives 980. With an empty table the final index
        /// is -1 and throws.
        /// </summary>
        public IAPData GetIAPDataByDiamond(int count)
        {
            List<IAPData> pList = new List<IAPData>(iapDatas.Values);
            pList.Sort((p1, p2) => p1.Amount - p2.Amount);

            for (int i = 0; i < pList.Count; i++)
            {
                if (pList[i].Amount > count)
                {
                    return pList[i];
                }
            }

            return pList[pList.Count - 1];
        }

        public List<IAPData> GetAllIAPData()
        {
            List<IAPData> pList = new List<IAPData>(iapDatas.Values);
            // Reversed comparison, so the largest Amount comes first.
            pList.Sort((p1, p2) => p2.Amount - p1.Amount);
            return pList;
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("IAP");
            while (reader.Read())
            {
                IAPData data = new IAPData(reader);
                iapDatas.Add(data.ID, data);
            }
        }

        public override void InitInfo(JObject json)
        {
        }
        public override void ResetData()
        {
        }
    }
}
