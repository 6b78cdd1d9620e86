/*
 * Stores business items in a cache keyed by their "CacheId" header value, reads them back and
 * trims them before use. UpdateBO hands the item to the repository under its id. GetCachedBO and
 * GetCachedBORaw look the id up and fall back to the passed item when there is no id or no cached
 * entry. ThinnerBO reads the "TransactionWMS" header and, for GRPO or inventory transfer, edits
 * the item in place, keeping only whitelisted line properties and clearing nested collections. The
 * property lists below are only read, so any state lives in the repository.
 */
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.BOCache
{
    public class BOCacheService : IBOCacheService
    {
        private IBOCacheRepository _repository;

        /// <summary>
        /// Names of line properties kept by ThinnerBOInGRPO; every other property is removed from
        /// each line. Matching is exact and case-sensitive, because List.Contains uses ordinal
        /// string equality.
        /// </summary>
        private List<string> GRPONeededLineProperties = new List<string>
        {
            "Completed",
            "WMSLineNum",
            "ItemCode",
            "DisplayQty",
            "ItemName",
            "UoM",
            "QtyShowSU",
            "ExtraFieldOne",
            "ExtraFieldTwo",
            "Highlighted",
        };

        /// <summary>
        /// Whitelist applied to the lines of both the first and the second child in
        /// ThinnerBOInInventoryTransfer.
        /// </summary>
        private List<string> InventoryTransferNeededLineProperties = new List<string>
        {
            "Completed",
            "ItemCode",
            "DisplayQty",
            "ItemName",
            "UoM",
            "FirstLocation",
            "QtyShowSU",
            "ExtraFieldOne",
            "ExtraFieldTwo",
            "Highlighted",
            "DisplayField4",
            "Quantity",
            "PutQuantity",
            "QuantityBaseUnits",
            "PutQuantityBaseUnits",
            "WhsCode",
            "WMSLineNum",
            "OpenQuantity",
            "OpenQuantityBaseUnits"
        };
        
        /// <summary>
        /// Header entries each license plate keeps during inventory transfer thinning; all other
        /// header entries are dropped.
        /// </summary>
        private List<string> LicensePlateNeededLineProperties = new List<string>
        {
            "SUFullyPicked",
            "SUCode"
        };

        public BOCacheService(IBOCacheRepository repository)
        {
            _repository = repository;
        }
        /// <summary>
        /// A null item, or one with no CacheId header or an empty one, is silently ignored and
        /// nothing is stored.
        /// </summary>
        public void UpdateBO(BusinessItem value)
        {
            if(value == null)
            {
                return;
            }
            var cacheID = ( value.Header.Exists(h => h.Name.Equals("CacheId", System.StringComparison.InvariantCultureIgnoreCase)) ) ? value.Header["CacheId"] : string.Empty;
            if (string.IsNullOrEmpty(cacheID))
            {
                return;
            }
            _repository.UpdateBO(cacheID, value);
        }


        /// <summary>
        /// On a cache hit this returns the cached item with the caller's Header and WorkflowID
        /// copied onto it, so the current header values travel with the cached lines. Without an
        /// id, or on a miss, the caller's own item comes back unchanged. Only a null input gives
        /// null.
        /// </summary>
        public BusinessItem GetCachedBO(BusinessItem currentBO)
        {
            if (currentBO == null)
            {
                return null;
            }

            var cacheID = (currentBO.Header.Exists(h => h.Name.Equals("CacheId", System.StringComparison.InvariantCultureIgnoreCase))) ? currentBO.Header["CacheId"] : string.Empty;
            if (string.IsNullOrEmpty(cacheID))
            {
                return currentBO;
            }

            dynamic bo = _repository.GetBoFromCache(cacheID);
            if (bo != null)
            {
                bo.Header = currentBO.Header;
                bo.WorkflowID = currentBO.WorkflowID;
                return bo;

            }
            return currentBO;
        }

        /// <summary>
        /// Uses the same lookup as GetCachedBO, but a cache hit is returned as stored, keeping the
        /// header and workflow id it was saved with.
        /// </summary>
        public BusinessItem GetCachedBORaw(BusinessItem currentBO)
        {
            if (currentBO == null)
            {
                return null;
            }

            var cacheID = (currentBO.Header.Exists(h => h.Name.Equals("CacheId", System.StringComparison.InvariantCultureIgnoreCase))) ? currentBO.Header["CacheId"] : string.Empty;
            if (string.IsNullOrEmpty(cacheID))
            {
                return currentBO;
            }

            dynamic bo = _repository.GetBoFromCache(cacheID);
            if (bo != null)
            {
                return bo;
            }
            return currentBO;
        }

        /// <summary>
        /// Trims the item in place and returns the same instance. Without a CacheId, only cacheable
        /// items are thinned.
        /// </summary>
        public BusinessItem ThinnerBO(BusinessItem currentBO)
        {

            var cacheID = (currentBO.Header.Exists(h => h.Name.Equals("CacheId", System.StringComparison.InvariantCultureIgnoreCase))) ? currentBO.Header["CacheId"] : string.Empty;
            if (string.IsNullOrEmpty(cacheID))
            {
                return currentBO;
            }
            // A missing TransactionWMS header yields null and leaves the item untouched. Values
            // outside the two handled cases fall through the default branch unchanged.
            var trnassacationWMS = currentBO.Header.Exists(x => x.Name.Equals("TransactionWMS", System.StringComparison.InvariantCultureIgnoreCase))
                ? currentBO.Header["TransactionWMS"] : null;
            if(trnassacationWMS == null)
            {
                return currentBO;
            }

            switch ((TransactionWMS) trnassacationWMS)
            {
                case TransactionWMS.GRPO:
                    currentBO = ThinnerBOInGRPO(currentBO);
                    break;
                case TransactionWMS.InventoryTransfer:
                    currentBO = ThinnerBOInInventoryTransfer(currentBO);
                    break;
                default:
                    break;
            }

            return currentBO;
        }


        /// <summary>
        /// Treats the first child as the line container. Each line keeps only whitelisted
        /// properties and loses its sublines and bin allocations. License plates are cleared even
        /// when there are no children.
        /// </summary>
        private BusinessItem ThinnerBOInGRPO(BusinessItem currentBO)
        {
            
            var forLines = (currentBO.Childs.Count > 0) ? (SubBusinessItem)currentBO.Childs[0] : null;

            if(forLines != null)
            {
                foreach(SubBusinessItemContainer line in forLines.Properties)
                {
                    line.Properties.RemoveAll(x => !GRPONeededLineProperties.Contains(x.Name));
                    line.SubLines.Clear();
                    line.BinAllocations.Clear();
                }
            }
            currentBO.LicensePlates.Clear();
            return currentBO;
        }
        private BusinessItem ThinnerBOInInventoryTransfer(BusinessItem currentBO)
        {
            // The lines of the first child are trimmed with the same whitelist but keep their
            // UserFields, which only the second child's lines lose below.
            var licensePlatesSubItem = (currentBO.Childs.Count > 0) ? (SubBusinessItem)currentBO.Childs[0] : null;

            if(licensePlatesSubItem != null)
            {
                foreach (SubBusinessItemContainer line in licensePlatesSubItem.Properties)
                {
                    line.Properties.RemoveAll(x => !InventoryTransferNeededLineProperties.Contains(x.Name));
                    line.SubLines.Clear();
                    line.BinAllocations.Clear();
                }
            }


            // A second child exists only when Childs has at least two entries; otherwise this step
            // is skipped.
            var inventoryTransferLinesSubItem = (currentBO.Childs.Count > 1) ? (SubBusinessItem)currentBO.Childs[1] : null;

            if (inventoryTransferLinesSubItem != null)
            {
                foreach (SubBusinessItemContainer line in inventoryTransferLinesSubItem.Properties)
                {
                    line.Properties.RemoveAll(x => !InventoryTransferNeededLineProperties.Contains(x.Name));
                    line.SubLines.Clear();
                    line.BinAllocations.Clear();
                    line.UserFields.Clear();
                }
            }
            // Each license plate stays in the list, but its header is cut down to the whitelisted
            // entries and its own children and nested plates are cleared.
            foreach (LicensePlate line in currentBO.LicensePlates)
            {
                line.Header.RemoveAll(x => !LicensePlateNeededLineProperties.Contains(x.Name));
                line.Childs.Clear();
                line.LicensePlates.Clear();
            }
            return currentBO;
        }

    }
}
