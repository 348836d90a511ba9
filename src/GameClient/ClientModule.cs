using LitJson;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameClient
{
    abstract public class ClientModule : MonoBehaviour
    {
        /// <summary>
        /// Called once per start with the open DB, before InitInfo; skipped when the DB fails to
        /// open.
        /// </summary>
        abstract public void InitData(DbAccess db);
        /// <summary>
        /// Init data form local cache.
        /// </summary>
        abstract public void InitInfo(JObject json);
        /// <summary>
        /// Reset data.
        /// </summary>
        abstract public void ResetData();
    }
}
