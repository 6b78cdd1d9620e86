/*
 * Describes a label print request as a property bag with no behavior, mapped to and from JSON by
 * Newtonsoft.Json using the property names as written.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using CylaLia.LabelPrinting.WebApiData;


namespace CylaLia.LabelPrinting.WebApi.Controllers
{
    [System.Serializable]
    [JsonObject]
    public class RequestModel
    {
        public string companyDB { get; set; }

        public string printer { get; set; }

        public string transactionType { get; set; }

        public string requester { get; set; }

        /// <summary>
        /// Numeric fields such as this one stay 0 when the incoming JSON leaves them out.
        /// </summary>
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
        /// Extra key/value pairs beyond the fixed fields; null, not empty, if the JSON omits them,
        /// since no default is set.
        /// </summary>
        public IEnumerable<DictionaryKeyValue> dynamicParameters { get; set; }

    }
}
