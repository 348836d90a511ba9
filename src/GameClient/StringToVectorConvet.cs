/*
 * Lets Json.NET read Vector3 values that are stored as comma-separated text. CanConvert limits it
 * to Vector3, and a false CanWrite keeps it out of writing, so the serializer never calls
 * WriteJson.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using UnityEngine;

namespace GameClient
{
    /// <summary>
    /// A read-only converter, the mirror of VectorToStringConvert: reads an "x,y,z" string into a
    /// Vector3.
    /// </summary>
    public class StringToVectorConvet : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Expects a string with at least three parts, for example "1.5,0,-2" gives (1.5, 0,
            // -2). The invariant culture keeps the dot as the decimal mark.
            string[] parts = ((string)reader.Value).Split(',');
            return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException("Unnecessary because CanWrite is false.");
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Vector3);
        }
    }
}
