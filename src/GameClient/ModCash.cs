/*
 * Loads every Cash table row into a dictionary keyed by ID during InitData and serves lookups. It
 * holds no per-player state, so InitInfo and ResetData do nothing.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace GameClient {
    public class ModCash : ClientModule {
        private Dictionary<int, CashData> CashDatas = new Dictionary<int, CashData>();

        public ModCash() {
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        public CashData this[int id] {
            get {
                CashData data = null;
                CashDatas.TryGetValue(id, out data);
                return data;
            }
        }

        public List<CashData> GetAllCashDatas() {
            return new List<CashData>(CashDatas.Values);
        }

        public override void InitData(DbAccess db) {
            var reader = db.ReadFullTable("Cash");
            while (reader.Read()) {
                var data = new CashData(reader);
                // Add throws on a repeated ID.
                CashDatas.Add(data.ID, data);
            }
        }

        public override void InitInfo(JObject json) {
        }

        public override void ResetData() {
        }
    }
}
