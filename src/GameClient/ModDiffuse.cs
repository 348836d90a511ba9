/*
 * Loads the Diffuse table into a dictionary keyed by ID and serves lookups either by id or as a
 * list copy.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace GameClient {
    public class ModDiffuse : ClientModule {
        private Dictionary<int, DiffuseData> diffuseDatas = new Dictionary<int, DiffuseData>();

        public ModDiffuse() {
        }

        /// <summary>
        /// Unlike ModCash, an unknown id throws KeyNotFoundException rather than returning null.
        /// </summary>
        public DiffuseData this[int id] {
            get {
                return diffuseDatas[id];
            }
        }

        /// <summary>
        /// Returns a new list, so callers may change it without touching the dictionary.
        /// </summary>
        public List<DiffuseData> GetAllDiffuseDatas() {
            return new List<DiffuseData>(diffuseDatas.Values);
        }

        public override void InitData(DbAccess db) {
            var reader = db.ReadFullTable("Diffuse");
            while (reader.Read()) {
                var data = new DiffuseData(reader);
                diffuseDatas.Add(data.ID, data);
            }
        }

        public override void InitInfo(JObject json) {
        }

        public override void ResetData() {
        }
    }
}
