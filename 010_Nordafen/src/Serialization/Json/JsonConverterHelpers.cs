/*
 * Json.NET converters for network and enum types. IP addresses travel as their text form, and
 * endpoints as an object with Address and Port. Enums given as text or integers fall back to a
 * fixed default instead of failing. IPEndPointConverter routes its Address member through the same
 * serializer, so the IPAddress converter applies to it when both are registered.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace Nordafen.Serialization.Json
{
    /// <summary>
    /// Helper class to serialize an IPAddress as a string "a.b.c.d"
    /// </summary>
    public class IPAddressConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IPAddress);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Just write as a string
            writer.WriteValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            // Any non-null token is cast to string and parsed, and IPAddress.Parse throws on text
            // that is not a valid address.
            return IPAddress.Parse((string)reader.Value);
        }
    }

    /// <summary>
    /// Helper class to serialize an IPEndPoint to {"Address" : "a.b.c.d", "Port": 43 }
    /// </summary>
    public class IPEndPointConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IPEndPoint);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            IPEndPoint endpoint = (IPEndPoint)value;
            // Address goes through JToken.FromObject with the caller's serializer, so a registered
            // IPAddressConverter turns it into a string; Port is written as a plain number.
            JObject jsonObject = new JObject { { "Address", JToken.FromObject(endpoint.Address, serializer) }, { "Port", endpoint.Port } };
            jsonObject.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            // JObject.Load consumes the whole endpoint object, and both members are then read from
            // it by name.
            JObject jsonObject = JObject.Load(reader);
            IPAddress address = jsonObject["Address"].ToObject<IPAddress>(serializer);
            var port = (int)jsonObject["Port"];
            return new IPEndPoint(address, port);
        }
    }

    /// <summary>
    /// Helper class to parse a string Enum value if the string converts to T, else T's default value.
    /// </summary>
    public class StringEnumConverterWithDefault<T> : StringEnumConverter where T : struct
    {
        /// <summary>
        /// The constructors that take no defaultValue leave this at default(T), the enum's zero
        /// value.
        /// </summary>
        private readonly T _defaultValue;
        private readonly Type _enumType = typeof(T);

        public StringEnumConverterWithDefault()
        {
            ValidateEnumType();
        }

        public StringEnumConverterWithDefault(bool allowIntegerValues = true)
        {
            AllowIntegerValues = allowIntegerValues;
            ValidateEnumType();
        }

        public StringEnumConverterWithDefault(T defaultValue)
        {
            _defaultValue = defaultValue;
            ValidateEnumType();
        }

        public StringEnumConverterWithDefault(T defaultValue, bool allowIntegerValues = true)
        {
            _defaultValue = defaultValue;
            AllowIntegerValues = allowIntegerValues;
            ValidateEnumType();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
                                                                                    JsonSerializer serializer)
        {
            // Nullable targets turn empty text, and tokens that are neither string nor integer
            // (such as null), into null; plain enum targets get _defaultValue instead.
            bool isNullable = IsNullableType(objectType);
            string enumText = reader.Value?.ToString();

            if (reader.TokenType == JsonToken.String)
            {
                if (string.IsNullOrEmpty(enumText))
                {
                    return isNullable ? null : (object)_defaultValue;
                }

                // Name matching ignores case, so "ALPHA" and "alpha" parse alike; text that
                // matches nothing yields _defaultValue rather than an error.
                if (Enum.TryParse(enumText, true, out T res))
                {
                    return res;
                }

                return _defaultValue;
            }

            //parse Integer
            if (reader.TokenType == JsonToken.Integer)
            {
                if (!AllowIntegerValues)
                {
                    return _defaultValue;
                }

                // An integer is accepted only if it is a defined member value, and it is returned
                // as a boxed int. For example, 2 for an enum whose members are 0 and 1 yields
                // _defaultValue.
                if (int.TryParse(enumText, out int num) && Enum.IsDefined(_enumType, num))
                {
                    return num;
                }

                return _defaultValue;
            }

            return isNullable ? null : (object)_defaultValue;
        }

        private void ValidateEnumType()
        {
            // This runs in every constructor, so a T that is not an int-backed enum fails when the
            // converter is created rather than on the first read.
            if (!_enumType.IsEnum || Enum.GetUnderlyingType(_enumType) != typeof(int))
            {
                throw new JsonSerializationException($"Invalid Enum type {_enumType}.");
            }
        }

        private bool IsNullableType(Type t)
        {
            return t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }
    }
}
