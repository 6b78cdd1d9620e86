/*
 * Storage contract for barcode rule lists keyed by workflow id, step name and user. Add stores a
 * list under that same three-part key.
 */
using CylaLia.WMS.API.Barcoder;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.Barcoder
{
    public interface IBarcoderProcessingRulesRepository
    {
        List<IBarcodeProcessingRule> Get(string workflowID, string stepName, string user);
        void Add(List<IBarcodeProcessingRule> rules, string workflowID, string stepName, string user);
    }
}
