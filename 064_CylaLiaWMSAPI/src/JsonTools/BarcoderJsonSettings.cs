/*
 * Builds Json.NET settings for barcode rules that write a "$type" name only where needed and read
 * it back through KnownTypesBinder.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

using CylaLia.WMS.API.Barcoder;

namespace CylaLia.WMS.API.JsonTools
{
    public static class BarcoderJsonSettings
    {
        public static JsonSerializerSettings GetJsonSettings()
        {
            return new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = new KnownTypesBinder
                {
                    KnownTypes = new List<System.Type>()
                    {
                        typeof(BarcodeRegexRule),
                        typeof(BarcodeReplaceRule),
                        typeof(BarcodeSQLRule)
                    }
                }
            };
        }
    }
}
