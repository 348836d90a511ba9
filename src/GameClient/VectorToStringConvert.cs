/*
 * Write-only JSON.NET converter for SpawnAreaData. The value is turned into a JObject, its
 * CameraAngle object is replaced by a comma-joined string, and the result is written. Non-object
 * tokens are written unchanged. Because CanRead is false, reading falls back to default
 * deserialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
namespace GameClient
{
    public class VectorToStringConvert : JsonConverter
    {
        public VectorToStringConvert()
        {
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JToken t = JToken.FromObject(value);
            if (t.Type != JTokenType.Object)
            {
                t.WriteTo(writer);
            }
            else
            {
                JObject o = (JObject)t;
                // The value must have a CameraAngle property holding an object, or the lookup
                // below fails.
                var cameraAngle = o.Property("CameraAngle").Value as JObject;
                // An angle of {"x":1,"y":2,"z":3} is written as "1,2,3".
                o["CameraAngle"] = string.Format("{0},{1},{2}", cameraAngle["x"], cameraAngle["y"], cameraAngle["z"]);
                o.WriteTo(writer);
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotImplementedException("Unnecessary because CanRead is false. The type will skip the converter.");
        }


        public override bool CanRead
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(SpawnAreaData);
        }

    }

}
