/*
 * Service behind ActionController: returns the recall-batches or place-batches model for an item
 * code, system number and guid.
 */
using CylaLia.AppEngine.BT360Plugin.Models;

namespace CylaLia.AppEngine.BT360Plugin.Services
{
    public interface IActionService
    {
        ActionRecallBatchesModel GetActionRecallBatches(string itemCode, string sysNumber, string guid);
        ActionPlaceBatchesModel GetActionPlaceBatches(string itemCode, string sysNumber, string guid);
    }
}
