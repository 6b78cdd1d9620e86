/*
 * Declares batch queries keyed by item code, system number and guid; tree and details each also
 * have an overload that takes and returns a BatchDetailsAnalysis.
 */
using CylaLia.AppEngine.BT360Plugin.Models;

namespace CylaLia.AppEngine.BT360Plugin.Services
{
    public interface IBatchService
    {
        BatchTreeModel GetBatchTree(string itemCode, string sysNumber, string guid);

        BatchDetailsAnalysis GetBatchTree(BatchDetailsAnalysis batchDetailsAnalysis);

        BatchDetailsModel GetBatchDetails(string itemCode, string sysNumber, string guid);

        BatchDetailsAnalysis GetBatchDetails(BatchDetailsAnalysis batchDetailsAnalysis);

        string GetDocumentNumber(string objType, string key);
    }
}
