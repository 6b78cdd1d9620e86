/*
 * The body that InsertARequest sends with PutAsJsonAsync. With no renaming attributes, the
 * lower-case property names go into the JSON exactly as written. whsCode and branch are set only
 * by the overload that takes them and stay null otherwise.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.WebApiData
{
    /// <summary>
    /// [JsonObject] makes Json.NET serialize the public properties by name even though
    /// [Serializable] is also present.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class RequestModel
    {
        public string companyDB { get; set; }
        public string printer { get; set; }
        public string transactionType { get; set; }
        public string requester { get; set; }
        public int empID { get; set; }
        public int userSign { get; set; }
        public string docType { get; set; }
        public int docKey { get; set; }
        public int docSubKey { get; set; }
        public string cardCode { get; set; }
        public string distNumber { get; set; }
        public string header { get; set; }
        public string itemCode { get; set; }
        public double quantity { get; set; }
        public string uom { get; set; }
        public double weight { get; set; }
        public string remarks { get; set; }
        public string whsCode { get; set; }
        public string branch { get; set; }
        /// <summary>
        /// Typed as IEnumerable; every InsertARequest overload assigns a List here and casts it
        /// back to add items.
        /// </summary>
        public IEnumerable<DictionaryKeyValue> dynamicParameters { get; set; }
    }

}
