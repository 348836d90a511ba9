/*
 * Loads Dribble rows keyed by BatterCount and maps a running combo count to the row for its band
 * of ten.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace GameClient {
    public class ModDribble : ClientModule {
        private Dictionary<int, DribbleData> DribbleDatas = new Dictionary<int, DribbleData>();

        public ModDribble() {
        }

        /// <summary>
        /// Counts above 50 are capped to key 50; other counts round down to a multiple of ten, so
        /// 37 reads key 30 and 5 reads key 0.
        /// </summary>
        public DribbleData GetDribbleDataByCount(int count) {
            if (count > 50) {
                count = 51;
            }
            var key = count - count % 10;
            return DribbleDatas[key];
        }

        public override void InitData(DbAccess db) {
            var reader = db.ReadFullTable("Dribble");
            while (reader.Read()) {
                var data = new DribbleData(reader);
                DribbleDatas.Add(data.BatterCount, data);
            }
        }

        public override void InitInfo(JObject json) {
        }

        public override void ResetData() {
        }
    }
}
