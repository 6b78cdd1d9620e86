/*
 * Holds the inputs of one custom query: the SQL text, required fields and available parameters as
 * key/label pairs, filter values, the transaction, the query type and a resource name.
 */
using System.Collections.Generic;
using CylaLia.Tools.Documents;

namespace CylaLia.Tools.CustomQuery
{
    public class CustomQueryModel
    { 
        public List<KeyValuePair<string, string>> RequiredFields { get; set; }
        public List<KeyValuePair<string, string>> AvailableParameters { get; set; }

        public string BindField { get; set; }
      
        public string SQLValue { get; set; }
        public string[] FilterParameters { get; set; }
        public TransactionWMS TransactionWMS { get; set; }
        public Configuration.QueryTypeEnum QueryTypeEnum { get; set; }
        public string ResourceName { get; set; }

        public int CountAvailableFields {get;set;}


        /// <summary>
        /// Starts both lists and the filter array empty rather than null, so callers can add to or
        /// enumerate them without null checks.
        /// </summary>
        public CustomQueryModel()
        {
            RequiredFields = new List<KeyValuePair<string, string>>();
            AvailableParameters = new List<KeyValuePair<string, string>>();
            FilterParameters = new string[0];
        }

    }
}
