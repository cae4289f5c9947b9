/*
 * Stores bool values as JSON integers, writing true as 1 and false as 0.
 */
using System;
using Newtonsoft.Json;

namespace AlteTro.Models {
    public class IntBooleanConverter : JsonConverter {
        public override void WriteJson(JsonWriter writer, Object value,
            JsonSerializer serializer) {
            writer.WriteValue(((bool)value) ? 1 : 0);
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            Object existingValue, JsonSerializer serializer) {
            // Compares the value's text, so a number 1 or a string "1" reads as true, while 0 or 2
            // reads as false.
            return (reader.Value.ToString() == "1");
        }

        public override bool CanConvert(Type objectType) {
            return objectType == typeof(bool);
        }

    }
}
