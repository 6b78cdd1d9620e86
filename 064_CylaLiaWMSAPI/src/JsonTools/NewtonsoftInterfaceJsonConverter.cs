/*
 * Reads barcode rule objects from JSON and cannot write them. ReadJson loads the whole object,
 * picks a concrete rule class from its "$type" name, then lets the serializer fill that instance's
 * properties. Because CanWrite is false, the serializer writes these objects itself without
 * calling WriteJson.
 */
using System;

using CylaLia.WMS.API.Barcoder;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace CylaLia.WMS.API.JsonTools
{
    /// <summary>
    /// IBarcodeProcessingRule here is a generic type parameter, not the interface, so the converter
    /// applies to whatever type argument it is built with.
    /// </summary>
    public class NewtonsoftInterfaceJsonConverter<IBarcodeProcessingRule> : JsonConverter
    {


        public override bool CanConvert(Type objectType)
        {
            // Only an exact type match is claimed; subclasses are not.
            return objectType == typeof(IBarcodeProcessingRule);
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override bool CanRead
        {
            get { return true; }
        }

        // Reads the JSON representation of the object.
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            JObject jsonObject = JObject.Load(reader);
            // This only works with Json.NET serializer the type property is json is specified either via
            //  JsonSerializerSettings.TypeNameHandling
            //  JsonPropertyAttribute.ItemTypeNameHandling
            //  JsonPropertyAttribute.TypeNameHandling
            BaseBarcodeProcessingRule target = null;
            // The name is matched exactly against short class names, the form KnownTypesBinder
            // writes, e.g. "BarcodeSQLRule" yields a new BarcodeSQLRule.
            switch (jsonObject["$type"].Value<string>())
            {
                case "BarcodeSQLRule":
                    target = new BarcodeSQLRule();
                    break;
                case "BarcodeReplaceRule":
                    target = new BarcodeReplaceRule();
                    break;
                case "BarcodeRegexRule":
                    target = new BarcodeRegexRule();
                    break;
            }
            // A fresh reader over the loaded object is needed because JObject.Load has already
            // consumed the original reader.
            serializer.Populate(jsonObject.CreateReader(), target);
            return target;
        }

        // Do not need to write
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The serializer never calls this because CanWrite is false; only a direct call
            // throws.
            throw new NotSupportedException();
        }

    }
}
