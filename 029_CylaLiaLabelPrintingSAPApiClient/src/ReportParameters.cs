/*
 * Models a report's parameter definitions as returned in JSON, and parses them with
 * Newtonsoft.Json. GetDeserializedCR maps a document shaped like
 * {"error":false,"resultSet":[{"name":"Qty","type":"xsd:string",…}]} onto Root. ApiGatewayClient's
 * payload builders read only each ResultSet's name and type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.SAPApiClient
{
    public class ReportParameters
    {
        /// <summary>
        /// Has no members, so any JSON object in defaultValuesDescription deserializes to an empty
        /// instance.
        /// </summary>
        public class DefaultValuesDescription
        {
            
        }

        /// <summary>
        /// Property names are lower camel case to match the JSON keys directly. Most flags and
        /// limits, such as allowNullValue and maximumValue, are typed as strings.
        /// </summary>
        public class ResultSet
        {
            public string parameterType { get; set; }
            public List<string> values { get; set; }
            public DefaultValuesDescription defaultValuesDescription { get; set; }
            public string length { get; set; }
            public string isOptionalPrompt { get; set; }
            public string description { get; set; }
            public string allowNullValue { get; set; }
            public string isShownOnPanel { get; set; }
            public string type { get; set; }
            public string editMask { get; set; }
            public string minimumValue { get; set; }
            public List<object> initialValues { get; set; }
            public string isEditableOnPanel { get; set; }
            public string valueRangeKind { get; set; }
            public string allowMultiValue { get; set; }
            public string name { get; set; }
            public List<object> defaultValues { get; set; }
            public List<string> currentvalues { get; set; }
            public string maximumValue { get; set; }
            public string allowCustomCurrentValues { get; set; }
        }

        public class Root
        {
            public bool error { get; set; }
            public List<ResultSet> resultSet { get; set; }
        }

        public static Root GetDeserializedCR(String json )
        {

            // JSON properties without a matching member are ignored. An empty string returns null,
            // and malformed JSON throws.
            return JsonConvert.DeserializeObject<Root>(json);
        }
    }
}
