/*
 * Groups a resource's code and entry id with its costing entries, held as lists under string keys.
 * The constructor starts Costing as an empty dictionary, so it can be read without a null check
 * unless it is replaced.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class ResourceDetail
    {
        #region Constructors        
        public ResourceDetail()
        {
            ResourceCode = "";
            ResourceEntryId = "";
            Costing = new Dictionary<string, List<ResourceCosting>>();
        }
        #endregion Constructors

        #region Properties - General                 
        public string ResourceCode { get; set; }
        public string ResourceEntryId { get; set; }
        public Dictionary<string, List<ResourceCosting>> Costing { get; set; }
        #endregion Properties - General
    }
}
