/*
 * Serves one inventory counting session held in Cache.DocumentLines to callers, and writes that
 * session back to counting documents, storage units and an inventory register. The read methods
 * filter the cached lines by item, warehouse, bin, storage unit, batch or serial, group them and
 * sum quantities into SimpleBusinessItem property bags. Item and storage-unit details are loaded
 * once per code and reused through two concurrent dictionaries. SaveToOINC builds a delta against
 * lines already stored under the session's WMS code, then applies new or updated lines, then
 * deleted lines, then header and line UDF changes, each through the InventoryCountingsService.
 * SaveSUDataToSAP walks storage units parent before child, replacing each unit's content and
 * recording every content row in a register record tied to an inventory posting. The static
 * dimension helpers run configured queries to fill the costing codes and project code on a
 * counting line.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.DI.Tools;
using CylaLia.Server.Tools;
using CylaLia.Tools.SQL;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.WMS.API.Dimensions;
using CylaLia.WMS.API.Extensions;
using CylaLia.WMS.API.Model;
using CylaLia.WMS.API.Queries.InventoryCounting;
using CylaLia.WMS.API.Services.InventoryCounting.ItemDetails;
using CylaLia.WMS.API.Services.InventoryCounting.UDF;
using Force.DeepCloner;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    /// <summary>
    /// Derives from BaseService with InventoryCountingCacheObject as its Cache; the constructor
    /// loads the session, and every public read method returns null or zero rather than throwing
    /// when Cache or its DocumentLines is missing.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
    public class InventoryCountingSerivice : Base.BaseService<InventoryCountingCacheObject>
    {
        /// <summary>
        /// Passed into each ItemDetailsDB when it is created, so an item whose details are already
        /// cached keeps the value that was current at its first lookup.
        /// </summary>
        private bool isPFInstalled;

        /// <summary>
        /// Write-only; set it before the first GetItemDetails call for any code, because cached
        /// details are never rebuilt when the flag changes later.
        /// </summary>
        public bool IsPFInstalled { set => isPFInstalled = value; }

        /// <summary>
        /// Item details keyed by item code exactly as passed, using the dictionary's default
        /// ordinal comparer, so "a1" and "A1" get separate entries; the entry is built with
        /// whatever includePickAlloc and LastusedToken apply at the first call for that code.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<string, ItemDetails.IItemDetails> itemsInfoDict;
        /// <summary>
        /// Storage-unit details keyed by SU code, built on the first GetSUDetails call and reused
        /// for the life of this service instance.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<string, ItemDetails.ISUDetails> suInfoDict;

        /// <summary>
        /// Query dialect flag handed to the detail loaders; SaveToOINC and SaveSUDataToSAP take
        /// their own isHana argument instead of reading this field.
        /// </summary>
        private bool _isHana;

        /// <summary>
        /// Reloaded from configuration at the start of every HandleNewOrUpdatedLines call, so the
        /// value always reflects the setting at save time.
        /// </summary>
        private bool markUpdatedRowsAsCounted;

        /// <summary>
        /// Cache is assigned before LoadToModelFromDB so the load has an object to fill; both
        /// detail dictionaries start empty for each service instance, so nothing is shared between
        /// sessions.
        /// </summary>
        public InventoryCountingSerivice(Base.IBaseCacheMapper<InventoryCountingCacheObject> mapper, Autofac.ILifetimeScope container, string token, bool isHana) : base(mapper, container)
        {
            Cache = new InventoryCountingCacheObject();

            LoadToModelFromDB(token);

            itemsInfoDict = new System.Collections.Concurrent.ConcurrentDictionary<string, ItemDetails.IItemDetails>();
            suInfoDict = new System.Collections.Concurrent.ConcurrentDictionary<string, ItemDetails.ISUDetails>();

            _isHana = isHana;
        }

        /// <summary>
        /// Returns an empty string when there is no cache or no header; SaveToOINC passes the
        /// result straight into its database lookups.
        /// </summary>
        private string GetInventoryCountingWMSCode()
        {
            if (Cache != null && Cache.HeaderInformation != null)
            {
                return Cache.HeaderInformation.InventoryCountingWMSCode;
            }
            return string.Empty;
        }

        /// <summary>
        /// Only affects detail objects created after the call; entries already in itemsInfoDict or
        /// suInfoDict keep the token they were built with.
        /// </summary>
        public void SetToken(string token)
        {
            LastusedToken = token;
        }

        /// <summary>
        /// Builds the list of items counted outside storage units, one row per item, warehouse and
        /// bin, with summed quantities. It returns null when nothing is cached, otherwise a list
        /// that may be empty.
        /// </summary>
        public List<SimpleBusinessItem> GetItemsInfo(Translator translator, bool hideInWhsQtyInfo, bool includePickAlloc, Dictionary<string, string> filtervalues = null)
        {
            List<SimpleBusinessItem> mylist = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return mylist;
            }
            // Lines without an item code are dropped, but lines inside storage units still take
            // part in grouping, so a group's CountQty also adds up quantities stored in SUs.
            // SUCode is the group minimum after mapping null to "", and "" sorts before any code:
            // a group with at least one loose line gets "" and survives the RemoveAll below, while
            // a group made only of SU lines, for example codes "SU01" and "SU02", gets "SU01" and
            // is removed. Loc shows the warehouse when BinAbs is empty or "-1", otherwise the bin
            // code resolved through the item details.
            IEnumerable<SimpleBusinessItem> linesFlatten = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode)).GroupBy(p => new
            {
                p.ItemCode,
                p.Whs,
                p.BinAbs
            }).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty { Name = "Code", Value = y.Last().Code },
                    new BusinessProperty { Name = "Completed", Value = 0 },
                    new BusinessProperty { Name = "ItemCode", Value = y.First().ItemCode },
                    new BusinessProperty { Name = "ItemName", Value = GetItemDetails(y.First().ItemCode, includePickAlloc).ItemName },
                    new BusinessProperty { Name = "UoM", Value = GetItemDetails(y.First().ItemCode, includePickAlloc).UomName },
                    new BusinessProperty { Name = "LineNum", Value = y.First().DocEntry },
                    new BusinessProperty { Name = "DisplayInWhsQty", Value = hideInWhsQtyInfo ? 
										"" : $"{translator.Translate("In Loc")}: "
										+ GetItemDetails(y.First().ItemCode, includePickAlloc).GetQtyInWhs(y.First().Whs, y.First().BinAbs)},
                    new BusinessProperty { Name = "CountQty", Value = y.Sum(q => q.Quantity) },
					new BusinessProperty { Name = "DisplayQty", Value = y.Sum(q => q.Quantity) },
                    new BusinessProperty { Name = "Loc", Value = string.IsNullOrEmpty(y.First().BinAbs) || y.First().BinAbs.Equals("-1", StringComparison.InvariantCultureIgnoreCase) ? y.First().Whs : GetItemDetails(y.First().ItemCode, includePickAlloc).GetBinCode(y.First().BinAbs) },
					new BusinessProperty { Name = "DisplayCounted", Value = $"{translator.Translate("Counted")}: " + y.Sum(q => q.Quantity) },
					new BusinessProperty { Name = "Whs", Value = y.First().Whs },
                    new BusinessProperty { Name = "BinAbs", Value = y.First().BinAbs },
					new BusinessProperty { Name = "SUCode", Value = y.Min(x=>string.IsNullOrEmpty(x.SUCode) ? "" : x.SUCode) }
					
                }
            });


            // A non-empty filter must contain both "ItemCode" and "ItemName" keys, since each is
            // read with the dictionary indexer and a missing key throws.
            if(filtervalues != null && filtervalues.Count > 0)
            {
                linesFlatten = linesFlatten.Where(x =>
                {
                    // A row is kept when its item code contains the ItemCode filter, or failing
                    // that when its name contains the ItemName filter, both ignoring case.
                    // Example: with filters "ab" and "bolt", item "XAB1" passes on its code and
                    // item "X9" named "Bolt M6" passes on its name.
                    if (!((string)x.Header["ItemCode"]).Contains(filtervalues["ItemCode"], StringComparison.InvariantCultureIgnoreCase))
                        return ((string)x.Header["ItemName"]).Contains(filtervalues["ItemName"], StringComparison.InvariantCultureIgnoreCase);
                    else
                        return true;
                });
            }


            // The query is lazy up to this ToList, so item details are looked up here for every
            // group, including groups that the filter or the RemoveAll on the next line then
            // discards.
            mylist = linesFlatten.OrderByDescending(x => x.Header["Code"]).ToList();
            // Removes rows whose SUCode ended up non-empty, meaning every line in the group sat
            // inside a storage unit; those lines are shown through GetSUContent instead.
            mylist.RemoveAll(x => !string.IsNullOrEmpty((string)x.Header["SUCode"]));
            return mylist;
        }

        /// <summary>
        /// A null code returns a new, uncached ItemDetailsEmpty. An empty string is not null, so it
        /// gets a real cached ItemDetailsDB entry; GetSUList relies on that entry to resolve bin
        /// codes.
        /// </summary>
        public IItemDetails GetItemDetails(string itemCode, bool includePickAlloc)
        {
            if (itemCode != null)
            {
                // GetOrAdd keeps a single stored value per key. Under concurrent first calls the
                // factory may run more than once, but only one result is kept and returned to
                // every caller.
                return itemsInfoDict.GetOrAdd(itemCode, _ => new ItemDetailsDB(LastusedToken, _isHana, itemCode, includePickAlloc, isPFInstalled));
            }
            return new ItemDetailsEmpty();
        }

        /// <summary>
        /// Same caching scheme as GetItemDetails, keyed by SU code; a null code yields a fresh
        /// SUDetailsEmpty that is not stored.
        /// </summary>
        private ISUDetails GetSUDetails(string suCode)
        {
            if (suCode != null)
            {
                return suInfoDict.GetOrAdd(suCode, _ => new SUDetailsDB(LastusedToken, _isHana, suCode));
            }
            return new SUDetailsEmpty();
        }

        /// <summary>
        /// Counts the distinct warehouse and bin locations where the item was counted outside
        /// storage units. Example: loose lines (A, W1, bin 10), (A, W1, bin 10) and (a, W1, bin 11)
        /// give 2, because the code match ignores case. A null itemCode matches nothing and gives
        /// 0.
        /// </summary>
        public int GetItemCount(string itemCode)
        {
            int result = 0;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            result = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && string.IsNullOrEmpty(l.SUCode) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)).GroupBy(p => new {p.ItemCode, p.Whs, p.BinAbs}).Count();
            return result;
        }

        /// <summary>
        /// Returns the first loose line for the item in cache order, or null when there is none;
        /// lines inside storage units are ignored.
        /// </summary>
        public StockCountingLine GetSingleItem(string itemCode)
        {
            StockCountingLine result = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            result = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && string.IsNullOrEmpty(l.SUCode) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// The filter fixes item, warehouse and bin, so grouping yields at most one row holding the
        /// summed quantity; the list is empty when nothing matches. Every candidate line needs
        /// non-null Whs and BinAbs because Equals is called on them.
        /// </summary>
        public List<SimpleBusinessItem> GetSingleItemInfo(string itemCode, string whse, string binAbs, Translator translator)
        {
            List<SimpleBusinessItem> mylist = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return mylist;
            }
            mylist = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && string.IsNullOrEmpty(l.SUCode) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase)).GroupBy(p => new { p.ItemCode, p.Whs, p.BinAbs }).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty { Name = "QtyText", Value = translator.Translate("Total counted:") },
                    new BusinessProperty { Name = "Quantity", Value = y.Sum(q => q.Quantity) }
                }
            }).ToList();
            return mylist;
        }
        /// <summary>
        /// Storage-unit version of GetSingleItemInfo: only lines inside SUCode count. The group key
        /// leaves out SUCode because the filter already fixes it.
        /// </summary>
        public List<SimpleBusinessItem> GetSingleItemInfoSU(string SUCode, string itemCode,string whse, string binAbs, Translator translator)
        {
            List<SimpleBusinessItem> mylist = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return mylist;
            }
            mylist = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase)).GroupBy(p => new { p.ItemCode, p.Whs, p.BinAbs }).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty { Name = "QtyText", Value = translator.Translate("Total counted:") },
                    new BusinessProperty { Name = "Quantity", Value = y.Sum(q => q.Quantity) }
                }
            }).ToList();
            return mylist;
        }

        /// <summary>
        /// One row per batch for the item at this exact location, loose lines only. Loose lines
        /// without a batch form their own group with a null DistNumber. Example: B1 counted 3 and 2
        /// and B2 counted 4 give rows (B1, 5) and (B2, 4).
        /// </summary>
        public List<SimpleBusinessItem> GetItemBatches(string itemCode, string whse, string binAbs)
        {
            List<SimpleBusinessItem> batchList = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return batchList;
            }
            batchList = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && string.IsNullOrEmpty(l.SUCode) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase)).GroupBy(p => new { p.ItemCode, p.Whs, p.BinAbs, p.BatchNumber }).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty { Name = "DistNumber", Value = y.First().BatchNumber },
                    new BusinessProperty { Name = "Quantity", Value = y.Sum(q => q.Quantity) }
                }
            }).ToList();
            return batchList;
        }
        /// <summary>
        /// Same batch breakdown, limited to lines inside the given storage unit.
        /// </summary>
        public List<SimpleBusinessItem> GetItemBatchesSU(string SUCode, string itemCode, string whse, string binAbs)
        {
            List<SimpleBusinessItem> batchList = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return batchList;
            }
            batchList = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase)).GroupBy(p => new { p.ItemCode, p.Whs, p.BinAbs, p.BatchNumber }).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty { Name = "DistNumber", Value = y.First().BatchNumber },
                    new BusinessProperty { Name = "Quantity", Value = y.Sum(q => q.Quantity) }
                }
            }).ToList();
            return batchList;
        }

        /// <summary>
        /// One row per internal serial number at this location, loose lines only. Quantity is the
        /// sum over the lines carrying that serial, so a serial counted on two lines shows the sum
        /// of both quantities.
        /// </summary>
        public List<SimpleBusinessItem> GetItemSerials(string itemCode, string whse, string binAbs)
        {
            List<SimpleBusinessItem> serialList = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return serialList;
            }
            serialList = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && string.IsNullOrEmpty(l.SUCode) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase)).GroupBy(p => new { p.ItemCode, p.Whs, p.BinAbs, p.InternalSerialNumber }).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty { Name = "SerialNumber", Value = y.First().InternalSerialNumber },
                    new BusinessProperty { Name = "Quantity", Value = y.Sum(q => q.Quantity) }
                }
            }).ToList();
            return serialList;
        }
        /// <summary>
        /// Same serial breakdown, limited to lines inside the given storage unit.
        /// </summary>
        public List<SimpleBusinessItem> GetItemSerialsSU(string SUCode, string itemCode, string whse, string binAbs)
        {
            List<SimpleBusinessItem> serialList = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return serialList;
            }
            serialList = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase)).GroupBy(p => new { p.ItemCode, p.Whs, p.BinAbs, p.InternalSerialNumber }).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty { Name = "SerialNumber", Value = y.First().InternalSerialNumber },
                    new BusinessProperty { Name = "Quantity", Value = y.Sum(q => q.Quantity) }
                }
            }).ToList();
            return serialList;
        }

        /// <summary>
        /// Counts lines with this serial anywhere in the session, across every item, location and
        /// storage unit; a result above 1 means the serial appears on more than one line.
        /// </summary>
        public int GetSerialCount(string serialNumber)
        {
            int result = 0;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            result = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.InternalSerialNumber) && l.InternalSerialNumber.Equals(serialNumber, StringComparison.InvariantCultureIgnoreCase)).Count();
            return result;
        }
        /// <summary>
        /// Like the single-argument overload but only counts lines belonging to the given item,
        /// matched ignoring case.
        /// </summary>
        public int GetSerialCountForItem(string serialNumber, string itemCode)
        {
            int result = 0;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            result = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(l.InternalSerialNumber) && l.InternalSerialNumber.Equals(serialNumber, StringComparison.InvariantCultureIgnoreCase)).Count();
            return result;
        }
        /// <summary>
        /// Narrows the serial count to one location. A null or empty SUCode counts only loose
        /// lines; otherwise only lines inside that storage unit count.
        /// </summary>
        public int GetSerialCount(string serialNumber, string SUCode, string itemCode, string whse, string binAbs)
        {
            int result = 0;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }

            if (string.IsNullOrEmpty(SUCode))
            {
                result = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && string.IsNullOrEmpty(l.SUCode) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(l.InternalSerialNumber) && l.InternalSerialNumber.Equals(serialNumber, StringComparison.InvariantCultureIgnoreCase)).Count();
            }
            else
            {
                result = Cache.DocumentLines.Where(l => !string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase) && l.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(whse, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(binAbs, StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(l.InternalSerialNumber) && l.InternalSerialNumber.Equals(serialNumber, StringComparison.InvariantCultureIgnoreCase)).Count();
            }
            return result;
        }

        /// <summary>
        /// Lists top-level storage units, meaning header lines with no item code and no master SU,
        /// one row per SU, warehouse and bin. WhsCode holds the warehouse when BinAbs is empty or
        /// "-1", otherwise the bin code looked up through the item details cached under the empty
        /// item code.
        /// </summary>
        public List<SimpleBusinessItem> GetSUList(Dictionary<string, string> filtervalues = null)
        {
            List<SimpleBusinessItem> mylist = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return mylist;
            }
            IEnumerable<SimpleBusinessItem> linesFlatten = Cache.DocumentLines.Where(l => string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && string.IsNullOrEmpty(l.MasterSUCode)).GroupBy(p => new {p.SUCode, p.Whs, p.BinAbs}).Select(y => new SimpleBusinessItem
            {
                Header = new BusinessProperties
                {
                    new BusinessProperty{Name="Code", Value=y.First().SUCode },                 
                    new BusinessProperty{Name="WhsCode", Value=string.IsNullOrEmpty(y.First().BinAbs) || y.First().BinAbs.Equals("-1", StringComparison.InvariantCultureIgnoreCase) ? y.First().Whs : GetItemDetails(string.Empty, false).GetBinCode(y.First().BinAbs)},
                    new BusinessProperty{Name="SSCC", Value=GetSUDetails(y.First().SUCode).GetSSCC() },
                    new BusinessProperty{Name="Whs", Value=y.First().Whs},
                    new BusinessProperty{Name="BinAbs", Value=y.First().BinAbs}
                }
            });

            // A non-empty filter must supply both "U_Code" and "U_SSCC" keys. A row passes when
            // its SU code contains U_Code, or otherwise when its SSCC contains U_SSCC, ignoring
            // case.
            if (filtervalues != null && filtervalues.Count > 0)
            {
                linesFlatten = linesFlatten.Where(x =>
                {
                    if (!((string)x.Header["Code"]).Contains(filtervalues["U_Code"], StringComparison.InvariantCultureIgnoreCase))
                        return ((string)x.Header["SSCC"]).Contains(filtervalues["U_SSCC"], StringComparison.InvariantCultureIgnoreCase);
                    else
                        return true;
                });
            }


            // Unlike GetItemsInfo, no ordering is applied, so rows keep the order in which each
            // group first appears.
            mylist = linesFlatten.ToList();
            return mylist;
        }

        /// <summary>
        /// Returns the first header line for the SU, whether top-level or nested, or null when none
        /// exists.
        /// </summary>
        public StockCountingLine GetSUInfo(string suCode)
        {
            StockCountingLine result = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            result = Cache.DocumentLines.Where(l => string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Returns each top-level SU code that has a header line flagged AutoFillSUContent.
        /// Grouping uses the default ordinal comparer, so two codes that differ only in case come
        /// back as separate entries.
        /// </summary>
        public List<string> GetSURequiredToBeAutoFilled()
        {
            List<string> result = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            result = Cache.DocumentLines.Where(l => string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && string.IsNullOrEmpty(l.MasterSUCode) && l.AutoFillSUContent).GroupBy(p => p.SUCode).Select(x => x.First().SUCode).ToList();
            return result;
        }

        /// <summary>
        /// Lists what one storage unit holds: item lines stored in it plus header lines of child
        /// units whose MasterSUCode names it, one row per item, warehouse, bin and SU. For a
        /// child-unit row, ItemCode carries the child's SU code, ItemName its SSCC and IsSU is
        /// true; its UoM comes from the details cached under the empty item code.
        /// </summary>
        public List<SimpleBusinessItem> GetSUContent(string SUCode, Translator translator, bool hideInWhsQtyInfo, bool includePickAlloc, Dictionary<string, string> filtervalues = null)
        {
            List<SimpleBusinessItem> mylist = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return mylist;
            }
            IEnumerable<SimpleBusinessItem> linesFlatten = Cache.DocumentLines.Where(l => (!string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase)) || (string.IsNullOrEmpty(l.ItemCode) && l.MasterSUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase))).GroupBy(p => new
            {
                p.ItemCode,
                p.Whs,
                p.BinAbs,
                p.SUCode
            })
                .Select(y => new SimpleBusinessItem
                {
                    Header = new BusinessProperties
                    {
                        new BusinessProperty{Name = "Code", Value = y.First().Code},
                        new BusinessProperty{Name = "Completed", Value = 0},
                        new BusinessProperty{Name = "ItemCode", Value = string.IsNullOrEmpty(y.First().ItemCode) ? y.First().SUCode : y.First().ItemCode },
                        new BusinessProperty{Name = "ItemName", Value = string.IsNullOrEmpty(y.First().ItemCode) ? GetSUDetails(y.First().SUCode).GetSSCC() : GetItemDetails(y.First().ItemCode, includePickAlloc).ItemName },
                        new BusinessProperty{Name = "UoM", Value = GetItemDetails(y.First().ItemCode, includePickAlloc).UomName },
                        new BusinessProperty{Name = "LineNum", Value = y.First().DocEntry },
                        new BusinessProperty{Name = "DisplayInWhsQty", Value = hideInWhsQtyInfo ? 
												"" : $"{translator.Translate("InWhs")}: "+ 
													 GetItemDetails(y.First().ItemCode, includePickAlloc).GetQtyInWhs(y.First().Whs, y.First().BinAbs)},
                        new BusinessProperty{Name = "CountQty", Value = y.Sum(q => q.Quantity) },
						new BusinessProperty{Name = "DisplayQty", Value = y.Sum(q => q.Quantity) },
						new BusinessProperty{Name = "Loc", Value = string.IsNullOrEmpty(y.First().BinAbs) || y.First().BinAbs.Equals("-1", StringComparison.InvariantCultureIgnoreCase) ? y.First().Whs : GetItemDetails(y.First().ItemCode, includePickAlloc).GetBinCode(y.First().BinAbs) },
						new BusinessProperty { Name = "DisplayCounted", Value = $"{translator.Translate("Counted")}: "+
													 y.Sum(q => q.Quantity) },									 
						new BusinessProperty{Name = "Whs", Value = y.First().Whs},
                        new BusinessProperty{Name = "BinAbs", Value = y.First().BinAbs},
                        new BusinessProperty{Name = "IsSU", Value = string.IsNullOrEmpty(y.First().ItemCode) && !string.IsNullOrEmpty(y.First().SUCode) }
                    }
                });

            // Uses the same ItemCode/ItemName filter rule as GetItemsInfo, applied to the
            // substituted values, so a child unit can be matched by its SU code or its SSCC.
            if (filtervalues != null && filtervalues.Count > 0)
            {
                linesFlatten = linesFlatten.Where(x =>
                {
                    if (!((string)x.Header["ItemCode"]).Contains(filtervalues["ItemCode"], StringComparison.InvariantCultureIgnoreCase))
                        return ((string)x.Header["ItemName"]).Contains(filtervalues["ItemName"], StringComparison.InvariantCultureIgnoreCase);
                    else
                        return true;
                });
            }


            // The list is materialised first so the edits below land on the same objects that are
            // returned.
            mylist = linesFlatten.ToList();
            // Clears the on-hand and counted texts on rows picked by the storage-unit flag lookup;
            // the quantity fields of those rows stay as they are.
            foreach (var item in mylist.Where(l => l.Header["IsSu"] == true))
            {
                item.Header["DisplayInWhsQty"] = String.Empty;
                item.Header["DisplayCounted"] = String.Empty;
            }
            return mylist;
        }

        /// <summary>
        /// Produces the raw content of one storage unit for SaveSUDataToSAP, one summed line per
        /// item, location, batch, serial and SU. A null and an empty batch or serial are normalised
        /// to "", so they fall into the same group. Child-unit rows carry a summed Quantity, but
        /// SaveSUDataToSAP writes 1 for them regardless.
        /// </summary>
        private List<StockCountingLine> GetSUContent(string SUCode)
        {
            List<StockCountingLine> result = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            result = Cache.DocumentLines.Where(l => (!string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase)) || (string.IsNullOrEmpty(l.ItemCode) && l.MasterSUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase))).GroupBy(p => new { p.ItemCode, p.Whs, p.BinAbs, BatchNumber = string.IsNullOrEmpty(p.BatchNumber) ? "" : p.BatchNumber, InternalSerialNumber = string.IsNullOrEmpty(p.InternalSerialNumber) ? "" : p.InternalSerialNumber, p.SUCode })
                .Select(y => new StockCountingLine
                {
                    ItemCode = y.First().ItemCode,
                    Whs = y.First().Whs,
                    BinAbs = y.First().BinAbs,
                    SUCode = y.First().SUCode,
                    MasterSUCode = y.First().MasterSUCode,
                    BatchNumber = y.First().BatchNumber,
                    InternalSerialNumber = y.First().InternalSerialNumber,
                    Quantity = y.Sum(q => q.Quantity)
                }).ToList();
            return result;
        }
        /// <summary>
        /// Writing only happens when cache, header and lines are all present. Existing stored lines
        /// for the WMS code are compared with the cache to build the delta. When the delta is
        /// empty, the line handlers are skipped but UDF synchronisation still runs. New and updated
        /// lines are applied before deletions, and the header variable starts as null because each
        /// handler loads the documents it needs.
        /// </summary>
        public bool SaveToOINC(string token, bool isHana)
        {
            bool result = false;
            if (Cache != null && Cache.HeaderInformation != null && Cache.DocumentLines != null)
            {
                string WMSCode = GetInventoryCountingWMSCode();

                List<IExistingStockCountingLine> linesFromOINC = InventoryCountingDeltaBuilder.GetExistingStockCountingLines(token, isHana, WMSCode);
                List<StockCountingLineDelta> stockCountingDelta = InventoryCountingDeltaBuilder.BuildDelta(Cache, linesFromOINC);
                bool anyChangesDetected = true;
                if (stockCountingDelta == null || stockCountingDelta.Count == 0)
                {
                    anyChangesDetected = false;
                }

                // The using block disposes the company service after the three handlers finish,
                // including when one of them throws.
                using (CompanyService companyService = ConnectionManager.GetCompany(token).GetCompanyService())
                {
                    InventoryCountingsService inventoryCountingService = (InventoryCountingsService)companyService.GetBusinessService(ServiceTypes.InventoryCountingsService);
                    InventoryCountingParams inventoryCountingParams = (InventoryCountingParams)inventoryCountingService.GetDataInterface(InventoryCountingsServiceDataInterfaces.icsInventoryCountingParams);

                    CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader = null;

                    if (anyChangesDetected)
                    {
                        HandleNewOrUpdatedLines(token, isHana, WMSCode, stockCountingDelta, inventoryCountingService, inventoryCountingParams, inventoryCountingHeader);
                        HandleDeletedLines(token, WMSCode, stockCountingDelta, inventoryCountingService, inventoryCountingParams, inventoryCountingHeader);
                    }

                    HandleUDF(token, WMSCode, inventoryCountingService, inventoryCountingParams, inventoryCountingHeader);
                }
            }
            return result;
        }

        /// <summary>
        /// Applies every delta entry that is not a deletion, calling Update once per entry. It
        /// iterates the original list but works on a deep clone found by Guid. Once a line is
        /// created, the clone entries sharing its item, warehouse and bin are switched to
        /// CreateNewLine false and given the new document and line numbers. Example: entries for
        /// item A at W1 bin 5 with batches B1 and B2. The first creates the line and adds B1. The
        /// second, already flagged as existing, takes the plain Get path and adds B2 to the same
        /// line instead of creating another one.
        /// </summary>
        private void HandleNewOrUpdatedLines(string token, bool isHana, string WMSCode, List<StockCountingLineDelta> stockCountingDelta, InventoryCountingsService inventoryCountingService, InventoryCountingParams inventoryCountingParams, CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            // The original delta stays unchanged because HandleDeletedLines later receives it;
            // only the clone collects the numbers assigned during this pass.
            List<StockCountingLineDelta> stockCountingDeltaWithUpdatedValues = stockCountingDelta.DeepClone();
            StockCountingLineDelta updatedDelta = null;
            InventoryCountingQueries inventoryCountingQueries = new InventoryCountingQueries(isHana);
            // Read once per save; it decides which serial field receives the scanned serial when
            // new serials are added below.
            SAPUniqueSerialNumbersByEnum sapUniqueSerialNumberBy = inventoryCountingQueries.GetSAPUniqueSerialNumbersBy(token);
            ReadMarkUpdatedRowsAsCountedOption(token, isHana);
            foreach (StockCountingLineDelta deltaLine in stockCountingDelta.Where(d => d.DeleteExistingBatch == false && d.DeleteExistingLine == false && d.DeleteExistingSerial == false))
            {
                // The clone holds one entry per original Guid, so this lookup finds a match; all
                // later reads and writes in the iteration go through updatedDelta.
                updatedDelta = stockCountingDeltaWithUpdatedValues.Where(s => s.Guid == deltaLine.Guid).FirstOrDefault();
                InventoryCountingLines inventoryCountingLines = null;
                InventoryCountingLine inventoryCountingLine = null;
                int existingInventoryCountingHeaderDocEntry = -1;

                // Placement order for a new line: the document the delta already names, if the
                // rules allow adding to it; otherwise any existing document for this WMS code with
                // free capacity; otherwise a brand-new document.
                if (updatedDelta.CreateNewLine)
                {
                    if (updatedDelta.OINCDocEntry > 0)
                    {
                        inventoryCountingParams.DocumentEntry = updatedDelta.OINCDocEntry;
                        inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                        inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;

                        if (InventoryCountingRules.CheckIfCanAddLineToOINC(inventoryCountingHeader))
                        {
                            inventoryCountingLine = CreateNewICLine(inventoryCountingLines, stockCountingDeltaWithUpdatedValues, updatedDelta, updatedDelta.OINCDocEntry);
                        }
                        else
                        {
                            existingInventoryCountingHeaderDocEntry = InventoryCountingRules.GetExistingInventoryCountingHeaderWithFreeCapacity(WMSCode, token, isHana);
                            if (existingInventoryCountingHeaderDocEntry > 0)
                            {
                                inventoryCountingParams.DocumentEntry = existingInventoryCountingHeaderDocEntry;
                                inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                                inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                                inventoryCountingLine = CreateNewICLine(inventoryCountingLines, stockCountingDeltaWithUpdatedValues, updatedDelta, existingInventoryCountingHeaderDocEntry);
                            }
                            else
                            {
                                // A new header is dated now, uses a single counter and carries the
                                // WMS code in U_WMSCode so later capacity lookups for the same
                                // code can find it.
                                inventoryCountingHeader = (CylaLia.BaseLayer.DI.InventoryCounting)inventoryCountingService.GetDataInterface(InventoryCountingsServiceDataInterfaces.icsInventoryCounting);
                                inventoryCountingHeader.CountDate = DateTime.Now;
                                inventoryCountingHeader.CountingType = CountingTypeEnum.ctSingleCounter;
                                inventoryCountingHeader.UserFields.Item("U_WMSCode").Value = WMSCode;
                                inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                                inventoryCountingLine = CreateNewICLine(inventoryCountingLines, stockCountingDeltaWithUpdatedValues, updatedDelta, -1);
                                // Add returns params carrying the new DocumentEntry; the line
                                // numbers noted before this call are reused below to find the
                                // stored line.
                                inventoryCountingParams = inventoryCountingService.Add(inventoryCountingHeader);

                                UpdateDeltaListWithNewLineId(stockCountingDeltaWithUpdatedValues, updatedDelta, inventoryCountingLine.LineNumber, inventoryCountingParams.DocumentEntry);
                                // Every entry still waiting for a new line is pointed at the
                                // document just created. Those entries then take the OINCDocEntry
                                // > 0 branch and join this document while its capacity rule
                                // allows.
                                foreach (StockCountingLineDelta bkp in stockCountingDeltaWithUpdatedValues.Where(x => x.CreateNewLine == true))
                                {
                                    bkp.OINCDocEntry = inventoryCountingParams.DocumentEntry;
                                }
                                // The document is fetched again after Add so that batch, serial
                                // and quantity edits apply to the stored copy and are saved by the
                                // Update at the end of the iteration.
                                inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                                inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                                inventoryCountingLine = GetExistingInventoryCountingLine(inventoryCountingLines, updatedDelta.OINCLineNum);
                            }
                        }
                    }
                    else
                    {
                        // A new line with no document yet tries an existing document with free
                        // capacity first; a new header is created only when none is found.
                        existingInventoryCountingHeaderDocEntry = InventoryCountingRules.GetExistingInventoryCountingHeaderWithFreeCapacity(WMSCode, token, isHana);
                        if (existingInventoryCountingHeaderDocEntry > 0)
                        {
                            inventoryCountingParams.DocumentEntry = existingInventoryCountingHeaderDocEntry;
                            inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                            inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                            inventoryCountingLine = CreateNewICLine(inventoryCountingLines, stockCountingDeltaWithUpdatedValues, updatedDelta, existingInventoryCountingHeaderDocEntry);
                        }
                        else
                        {
                            inventoryCountingHeader = (CylaLia.BaseLayer.DI.InventoryCounting)inventoryCountingService.GetDataInterface(InventoryCountingsServiceDataInterfaces.icsInventoryCounting);
                            inventoryCountingHeader.CountDate = DateTime.Now;
                            inventoryCountingHeader.CountingType = CountingTypeEnum.ctSingleCounter;
                            inventoryCountingHeader.UserFields.Item("U_WMSCode").Value = WMSCode;
                            inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                            inventoryCountingLine = CreateNewICLine(inventoryCountingLines, stockCountingDeltaWithUpdatedValues, updatedDelta, -1);
                            inventoryCountingParams = inventoryCountingService.Add(inventoryCountingHeader);

                            UpdateDeltaListWithNewLineId(stockCountingDeltaWithUpdatedValues, updatedDelta, inventoryCountingLine.LineNumber, inventoryCountingParams.DocumentEntry);

                            foreach (StockCountingLineDelta bkp in stockCountingDeltaWithUpdatedValues.Where(x => x.CreateNewLine == true))
                            {
                                bkp.OINCDocEntry = inventoryCountingParams.DocumentEntry;
                            }

                            inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                            inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                            inventoryCountingLine = GetExistingInventoryCountingLine(inventoryCountingLines, updatedDelta.OINCLineNum);
                        }
                    }

                }
                else
                {
                    // An existing line: load its document and find the line by its stored line
                    // number, which throws when that number is no longer present.
                    inventoryCountingParams.DocumentEntry = updatedDelta.OINCDocEntry;
                    inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                    inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                    inventoryCountingLine = GetExistingInventoryCountingLine(inventoryCountingLines, updatedDelta.OINCLineNum);
                }

                // The UoM code is set only for items in a UoM group that report a UoM; otherwise
                // the line keeps its current UoM.
                string uom = GetItemDetails(updatedDelta.ItemCode,false).Uom;
                if (GetItemDetails(updatedDelta.ItemCode,false).HasUoMGroup && !string.IsNullOrEmpty(uom))
                {
                    inventoryCountingLine.UoMCode = uom;
                }

                if (markUpdatedRowsAsCounted)
                {
                    inventoryCountingLine.Counted = BoYesNoEnum.tYES;
                }

                // Without batch or serial, the delta quantity replaces the counted quantity
                // outright. With a batch or serial, the counted quantity is instead adjusted by
                // the additions and differences below.
                if (string.IsNullOrEmpty(updatedDelta.BatchNumber) && string.IsNullOrEmpty(updatedDelta.InternalSerialNumber))
                {
                    inventoryCountingLine.CountedQuantity = (double)updatedDelta.Quantity;
                }

                SetDimensions(token, isHana, inventoryCountingLine, updatedDelta);

                // A new batch adds its full quantity to the line. An existing batch changes the
                // line by the difference between the new and old quantity. Example: the stored
                // batch holds 4 and the delta says 7, so the batch becomes 7 and the line's
                // counted quantity rises by 3.
                if (string.IsNullOrEmpty(updatedDelta.BatchNumber) == false)
                {
                    InventoryCountingBatchNumbers inventoryCountingBatchNumbers = inventoryCountingLine.InventoryCountingBatchNumbers;
                    InventoryCountingBatchNumber inventoryCountingBatchNumber = null;
                    if (updatedDelta.CreateNewBatch)
                    {
                        inventoryCountingBatchNumber = inventoryCountingBatchNumbers.Add();
                        inventoryCountingBatchNumber.BatchNumber = updatedDelta.BatchNumber;
                        inventoryCountingBatchNumber.MultipleCounterRole = MultipleCounterRoleEnum.mcrPermanentCounter;
                        inventoryCountingBatchNumber.Quantity = (double)updatedDelta.Quantity;
                        inventoryCountingLine.CountedQuantity += (double)updatedDelta.Quantity;
                        // Marks every clone entry for the same item, location and batch as already
                        // present on this line, so a repeated entry updates the batch instead of
                        // adding it twice.
                        foreach (StockCountingLineDelta bkp in stockCountingDeltaWithUpdatedValues.Where(x => x.ItemCode.Equals(updatedDelta.ItemCode, StringComparison.InvariantCultureIgnoreCase) && x.Whs.Equals(updatedDelta.Whs, StringComparison.InvariantCultureIgnoreCase) && x.BinAbs.Equals(updatedDelta.BinAbs, StringComparison.InvariantCultureIgnoreCase) && x.BatchNumber.Equals(updatedDelta.BatchNumber, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            bkp.CreateNewBatch = false;
                            bkp.OINCLineNum = inventoryCountingLine.LineNumber;
                            bkp.OINCDocEntry = inventoryCountingLine.DocumentEntry;
                        }
                    }
                    else
                    {
                        // Batches are matched ignoring case; the loop stops at the first match and
                        // throws if the batch is not on the line.
                        int count = inventoryCountingBatchNumbers.Count;
                        {
                            bool batchFound = false;
                            for (int i = 0; i < count; i++)
                            {
                                inventoryCountingBatchNumber = inventoryCountingBatchNumbers.Item(i);
                                if (inventoryCountingBatchNumber.BatchNumber.Equals(updatedDelta.BatchNumber, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    batchFound = true;
                                    break;
                                }
                            }

                            if (!batchFound)
                            {
                                throw new Exception("Could not find existing stock counting batch line");
                            }


                            {
                                double tempCountedQty = (double)updatedDelta.Quantity - inventoryCountingBatchNumber.Quantity;
                                inventoryCountingBatchNumber.Quantity = (double)updatedDelta.Quantity;
                                inventoryCountingLine.CountedQuantity += tempCountedQty;
                            }
                        }
                    }
                }

                // Serials are only ever added here, each with quantity 1 and counted quantity plus
                // 1. An entry for a serial that already exists leaves the serial collection
                // untouched.
                if (string.IsNullOrEmpty(updatedDelta.InternalSerialNumber) == false)
                {
                    InventoryCountingSerialNumbers inventoryCountingSerialNumbers = inventoryCountingLine.InventoryCountingSerialNumbers;
                    InventoryCountingSerialNumber inventoryCountingSerialNumber = null;
                    if (updatedDelta.CreateNewSerial == true)
                    {
                        inventoryCountingSerialNumber = inventoryCountingSerialNumbers.Add();
                        // When uniqueness is by manufacturer serial, the scanned internal serial
                        // goes into ManufacturerSerialNumber and the internal field is left unset.
                        if (sapUniqueSerialNumberBy != SAPUniqueSerialNumbersByEnum.ManufacturerSerialNumber)
                        {
                            inventoryCountingSerialNumber.InternalSerialNumber = updatedDelta.InternalSerialNumber;
                            inventoryCountingSerialNumber.ManufacturerSerialNumber = updatedDelta.ManufacturerSerialNumber;
                        }
                        else //if sap unique serial numbers are by manufacturer serial numbers, we need to send values in the right order
                        {
                            inventoryCountingSerialNumber.ManufacturerSerialNumber = updatedDelta.InternalSerialNumber;
                        }
                        inventoryCountingSerialNumber.MultipleCounterRole = MultipleCounterRoleEnum.mcrPermanentCounter;
                        inventoryCountingSerialNumber.Quantity = 1;
                        // A bin of -1 is passed to the lookup when the delta has no bin; a
                        // non-empty BinAbs must parse as an integer or int.Parse throws.
                        int binAbs = -1;
                        if (string.IsNullOrEmpty(updatedDelta.BinAbs) == false)
                        {
                            binAbs = int.Parse(updatedDelta.BinAbs);
                        }
                        int systemNumber = inventoryCountingQueries.GetSysNumberForSerial(token, updatedDelta.ItemCode, updatedDelta.InternalSerialNumber, updatedDelta.ManufacturerSerialNumber, string.Empty, WMSCode, updatedDelta.Whs, binAbs);
                        // A lookup result of -1 means no system number was found, and
                        // SystemSerialNumber is left unset.
                        if (systemNumber != -1)
                        {
                            inventoryCountingSerialNumber.SystemSerialNumber = systemNumber;
                        }
                        inventoryCountingLine.CountedQuantity += 1;

                        // Marks matching clone entries so the same serial at the same location is
                        // not added a second time in this pass.
                        foreach (StockCountingLineDelta bkp in stockCountingDeltaWithUpdatedValues.Where(x => x.ItemCode.Equals(updatedDelta.ItemCode, StringComparison.InvariantCultureIgnoreCase) && x.Whs.Equals(updatedDelta.Whs, StringComparison.InvariantCultureIgnoreCase) && x.BinAbs.Equals(updatedDelta.BinAbs, StringComparison.InvariantCultureIgnoreCase) && x.InternalSerialNumber.Equals(updatedDelta.InternalSerialNumber, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            bkp.CreateNewSerial = false;
                            bkp.OINCLineNum = inventoryCountingLine.LineNumber;
                            bkp.OINCDocEntry = inventoryCountingLine.DocumentEntry;
                        }
                    }
                }
                // Saves the document once per delta entry, so all changes made during this
                // iteration are stored before the next entry reloads a document.
                inventoryCountingService.Update(inventoryCountingHeader);
            }
        }

        /// <summary>
        /// Builds a minimal delta from the line's own item, warehouse and bin, then applies and
        /// returns all dimensions. It returns null when dimensions are disabled, in which case the
        /// line is left untouched.
        /// </summary>
        public static InventoryCountingDimensions SetDimensions(string token, bool isHana, InventoryCountingLine inventoryCountingLine)
        {
            StockCountingLineDelta stockCountingLineDelta = new StockCountingLineDelta();
            stockCountingLineDelta.ItemCode = inventoryCountingLine.ItemCode;
            stockCountingLineDelta.Whs = inventoryCountingLine.WarehouseCode;
            stockCountingLineDelta.BinAbs = inventoryCountingLine.BinEntry.ToString();
            return SetAndReturnDimensions(token, isHana, inventoryCountingLine, stockCountingLineDelta);
        }
        /// <summary>
        /// Each dimension runs its own configured query; only non-empty results are written, so a
        /// dimension whose query yields nothing keeps the value already on the line. Nothing is
        /// written when dimensions are disabled.
        /// </summary>
        public static void SetDimensions(string token, bool isHana, InventoryCountingLine inventoryCountingLine, StockCountingLineDelta updatedDelta)
        {
            InventoryCountingQueries inventoryCountingQueries = new InventoryCountingQueries(isHana);
            if (!inventoryCountingQueries.AreDimensionsEnabled(token))
            {
                return;
            }
            string dimValue = "";
            dimValue = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode1, updatedDelta);
            if (!string.IsNullOrEmpty(dimValue))
            {
                inventoryCountingLine.CostingCode = dimValue;
            }
            dimValue = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode2, updatedDelta);
            if (!string.IsNullOrEmpty(dimValue))
            {
                inventoryCountingLine.CostingCode2 = dimValue;
            }
            dimValue = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode3, updatedDelta);
            if (!string.IsNullOrEmpty(dimValue))
            {
                inventoryCountingLine.CostingCode3 = dimValue;
            }
            dimValue = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode4, updatedDelta);
            if (!string.IsNullOrEmpty(dimValue))
            {
                inventoryCountingLine.CostingCode4 = dimValue;
            }
            dimValue = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode5, updatedDelta);
            if (!string.IsNullOrEmpty(dimValue))
            {
                inventoryCountingLine.CostingCode5 = dimValue;
            }
            dimValue = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.Project, updatedDelta);
            if (!string.IsNullOrEmpty(dimValue))
            {
                inventoryCountingLine.ProjectCode = dimValue;
            }
        }
        /// <summary>
        /// Unlike the void SetDimensions, this overwrites all six fields with whatever the queries
        /// return, including empty strings. It returns the values so callers can copy them to other
        /// rows.
        /// </summary>
        public static InventoryCountingDimensions SetAndReturnDimensions(string token, bool isHana, InventoryCountingLine inventoryCountingLine,
            StockCountingLineDelta updatedDelta)
        {
            InventoryCountingQueries inventoryCountingQueries = new InventoryCountingQueries(isHana);
            if (!inventoryCountingQueries.AreDimensionsEnabled(token))
            {
                return null;
            }
            InventoryCountingDimensions inventoryCountingDimensions = new InventoryCountingDimensions();
            inventoryCountingDimensions.CostingCode = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode1, updatedDelta);
            inventoryCountingDimensions.CostingCode2 = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode2, updatedDelta);
            inventoryCountingDimensions.CostingCode3 = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode3, updatedDelta);
            inventoryCountingDimensions.CostingCode4 = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode4, updatedDelta);
            inventoryCountingDimensions.CostingCode5 = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.CostingCode5, updatedDelta);
            inventoryCountingDimensions.ProjectCode = ReadDimensionValue(token, isHana, CylaLia.Tools.Documents.TransactionWMS.InventoryCounting, DimensionsTypeEnum.Project, updatedDelta);

            inventoryCountingLine.CostingCode = inventoryCountingDimensions.CostingCode;
            inventoryCountingLine.CostingCode2 = inventoryCountingDimensions.CostingCode2;
            inventoryCountingLine.CostingCode3 = inventoryCountingDimensions.CostingCode3;
            inventoryCountingLine.CostingCode4 = inventoryCountingDimensions.CostingCode4;
            inventoryCountingLine.CostingCode5 = inventoryCountingDimensions.CostingCode5;
            inventoryCountingLine.ProjectCode = inventoryCountingDimensions.ProjectCode;
            return inventoryCountingDimensions;
        }

        /// <summary>
        /// Fetches the configured query for this transaction and dimension, returning "" when none
        /// is configured. Otherwise it fills the query from the ItemCode, WhsCode and BinAbs
        /// properties taken from the delta and returns the query's result.
        /// </summary>
        public static string ReadDimensionValue(string token, bool isHana, CylaLia.Tools.Documents.TransactionWMS transactionWMS, DimensionsTypeEnum dimensionsType, StockCountingLineDelta updatedDelta)
        {
            InventoryCountingQueries inventoryCountingQueries = new InventoryCountingQueries(isHana);
            string dimensionQuery = inventoryCountingQueries.GetDimensionQuery(token, transactionWMS, dimensionsType);
            if (string.IsNullOrEmpty(dimensionQuery))
            {
                return "";
            }
            SubBusinessItemContainer bip = new SubBusinessItemContainer();
            bip.Properties.Add(new BusinessProperty { Name = "ItemCode", Value = updatedDelta.ItemCode });
            bip.Properties.Add(new BusinessProperty { Name = "WhsCode", Value = updatedDelta.Whs });
            bip.Properties.Add(new BusinessProperty { Name = "BinAbs", Value = updatedDelta.BinAbs });
            dimensionQuery = SQLTools.Manager.GetSQLQuery(dimensionQuery, bip);
            return inventoryCountingQueries.RunQuery(dimensionQuery, token);
        }

        /// <summary>
        /// Handles delta entries flagged for deletion, loading and updating the document once per
        /// entry. Removing a whole line sets its counted quantity to 0 and empties its batch and
        /// serial collections, but the line itself stays on the document.
        /// </summary>
        private void HandleDeletedLines(string token, string wMSCode, List<StockCountingLineDelta> stockCountingDelta, InventoryCountingsService inventoryCountingService, InventoryCountingParams inventoryCountingParams, CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            foreach (StockCountingLineDelta deltaLine in stockCountingDelta.Where(d => d.DeleteExistingBatch || d.DeleteExistingLine || d.DeleteExistingSerial))
            {
                InventoryCountingLines inventoryCountingLines = null;
                InventoryCountingLine inventoryCountingLine = null;
                inventoryCountingParams.DocumentEntry = deltaLine.OINCDocEntry;
                inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                inventoryCountingLines = inventoryCountingHeader.InventoryCountingLines;
                int cnt = inventoryCountingLines.Count;
                for (int l = 0; l < cnt; l++)
                {
                    inventoryCountingLine = inventoryCountingLines.Item(l);
                    // The scan stops at the line with the stored number; for batch or serial
                    // deletions it stops without changes, leaving inventoryCountingLine on the
                    // match for the blocks below.
                    if (inventoryCountingLine.LineNumber == deltaLine.OINCLineNum)
                    {
                        if (deltaLine.DeleteExistingLine == false)
                        {
                            break;
                        }

                        inventoryCountingLine.CountedQuantity = 0;

                        InventoryCountingBatchNumbers batches = inventoryCountingLine.InventoryCountingBatchNumbers;
                        InventoryCountingSerialNumbers serials;
                        // Removal runs from the last index down, so each Remove leaves the indexes
                        // still to be visited unchanged.
                        for (int i = batches.Count - 1; i >= 0; i--)
                        {
                            batches.Remove(i);
                        }

                        serials = inventoryCountingLine.InventoryCountingSerialNumbers;
                        for (int i = serials.Count - 1; i >= 0; i--)
                        {
                            serials.Remove(i);
                        }
                        break;
                    }
                }

                // Removes only the first batch matching the delta, ignoring case, and subtracts
                // its quantity from the line. Example: a line counted 12 with B1 = 5 and B2 = 7
                // drops to 7 when B1 is removed.
                if (deltaLine.DeleteExistingLine == false && deltaLine.DeleteExistingBatch)
                {
                    InventoryCountingBatchNumbers inventoryCountingBatchNumbers = inventoryCountingLine.InventoryCountingBatchNumbers;
                    InventoryCountingBatchNumber inventoryCountingBatchNumber = null;
                    int countBatches = inventoryCountingBatchNumbers.Count;
                    for (int j = 0; j < countBatches; j++)
                    {
                        inventoryCountingBatchNumber = inventoryCountingBatchNumbers.Item(j);
                        if (inventoryCountingBatchNumber.BatchNumber.Equals(deltaLine.BatchNumber, StringComparison.InvariantCultureIgnoreCase))
                        {
                            inventoryCountingLine.CountedQuantity -= inventoryCountingBatchNumber.Quantity;
                            inventoryCountingBatchNumber.Quantity = 0;
                            inventoryCountingBatchNumbers.Remove(j);
                            break;
                        }
                    }
                }

                // Each serial counts as one unit, so removing the first matching serial lowers the
                // line's counted quantity by exactly 1.
                if (deltaLine.DeleteExistingLine == false && deltaLine.DeleteExistingSerial)
                {
                    InventoryCountingSerialNumbers inventoryCountingSerialNumbers = inventoryCountingLine.InventoryCountingSerialNumbers;
                    InventoryCountingSerialNumber inventoryCountingSerialNumber = null;
                    int countSerials = inventoryCountingSerialNumbers.Count;
                    for (int j = 0; j < countSerials; j++)
                    {
                        inventoryCountingSerialNumber = inventoryCountingSerialNumbers.Item(j);
                        if (inventoryCountingSerialNumber.InternalSerialNumber.Equals(deltaLine.InternalSerialNumber, StringComparison.InvariantCultureIgnoreCase))
                        {
                            inventoryCountingLine.CountedQuantity -= 1;
                            inventoryCountingSerialNumber.Quantity = 0;
                            inventoryCountingSerialNumbers.Remove(j);
                            break;
                        }
                    }
                }

                inventoryCountingService.Update(inventoryCountingHeader);
            }
        }

        /// <summary>
        /// Header UDFs are synchronised before line UDFs; both run on every save, even when no line
        /// changed.
        /// </summary>
        private void HandleUDF(string token, string wMSCode, InventoryCountingsService inventoryCountingService, InventoryCountingParams inventoryCountingParams, CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            HandleHeaderUDF(token, wMSCode, inventoryCountingService, inventoryCountingParams, inventoryCountingHeader);
            HandleLineUDF(token, wMSCode, inventoryCountingService, inventoryCountingParams, inventoryCountingHeader);
        }

        /// <summary>
        /// Compares the line UDF values that LoadLineUDF returns for this WMS code with the values
        /// currently stored in INC1 for the UDF fields defined on that table. Only the differences
        /// are saved, and the method stops early if any of the three steps comes back empty.
        /// </summary>
        private void HandleLineUDF(string token, string wMSCode, InventoryCountingsService inventoryCountingService, InventoryCountingParams inventoryCountingParams, CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            IEnumerable<InventoryCountingLineUDF> udfFromSAP = InventoryCountingUDFManager.LoadLineUDF(token, wMSCode);
            if (udfFromSAP.Any() == false)
            {
                return;
            }
            var tableName = "INC1";
            List<ICustomField> fieldsFromUDFTable = new List<ICustomField>();
            fieldsFromUDFTable = UDFTools.GetUDFFromSystemTable(token, tableName);
            if (fieldsFromUDFTable.Any() == false)
            {
                return;
            }
            var dataFromUDFTable = InventoryCountingUDFManager.GetDataFromINC1(token, wMSCode, fieldsFromUDFTable);
            var compareResult = InventoryCountingUDFManager.GetDeltaForLineUDfs(udfFromSAP, dataFromUDFTable);
            if (compareResult.Any() == false)
            {
                return;
            }
            InventoryCountingUDFManager.SaveINC1UDFS(compareResult, inventoryCountingService, inventoryCountingParams, inventoryCountingHeader);
        }

        /// <summary>
        /// Same comparison for the OINC header: nothing is saved unless there are source values,
        /// defined UDF fields and at least one difference.
        /// </summary>
        private void HandleHeaderUDF(string token, string wMSCode, InventoryCountingsService inventoryCountingService, InventoryCountingParams inventoryCountingParams, CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            IEnumerable<InventoryCountingHeaderUDF> udfFromSAP = InventoryCountingUDFManager.LoadHeaderUDF(token, wMSCode);
            if (udfFromSAP.Any() == false)
            {
                return;
            }
            var tableName = "OINC";
            List<ICustomField> fieldsFromUDFTable = new List<ICustomField>();
            fieldsFromUDFTable = UDFTools.GetUDFFromSystemTable(token, tableName);
            if (fieldsFromUDFTable.Any() == false)
            {
                return;
            }
            var dataFromUDFTable = InventoryCountingUDFManager.GetDataFromOINC(token, wMSCode, fieldsFromUDFTable);
            var compareResult = InventoryCountingUDFManager.GetDeltaForHeaderUDfs(udfFromSAP, dataFromUDFTable);
            if (compareResult.Any() == false)
            {
                return;
            }
            InventoryCountingUDFManager.SaveOINCUDFS(compareResult, inventoryCountingService, inventoryCountingParams, inventoryCountingHeader);
        }

        /// <summary>
        /// Matches on each line's LineNumber property, not on its position in the collection, and
        /// throws when no line carries that number.
        /// </summary>
        public static InventoryCountingLine GetExistingInventoryCountingLine(InventoryCountingLines inventoryCountingLines, int OINCLineNum)
        {
            int count = inventoryCountingLines.Count;
            bool lineFound = false;
            InventoryCountingLine inventoryCountingLine = null;
            for (int i = 0; i < count; i++)
            {
                inventoryCountingLine = inventoryCountingLines.Item(i);
                if (inventoryCountingLine.LineNumber == OINCLineNum)
                {
                    lineFound = true;
                    break;
                }
            }

            if (lineFound == false)
            {
                throw new Exception("Could not find existing stock counting line");
            }
            return inventoryCountingLine;
        }

        /// <summary>
        /// The new line's number is stored on the delta immediately, because after Add the callers
        /// find the saved line again through updatedDelta.OINCLineNum. headerDocEntry is -1 while
        /// the header has not been added yet; the caller then calls UpdateDeltaListWithNewLineId
        /// again with the real entry.
        /// </summary>
        private InventoryCountingLine CreateNewICLine(InventoryCountingLines inventoryCountingLines, List<StockCountingLineDelta> stockCountingDeltaWithUpdatedValues, StockCountingLineDelta updatedDelta, int headerDocEntry)
        {
            InventoryCountingLine inventoryCountingLine;
            inventoryCountingLine = inventoryCountingLines.Add();
            updatedDelta.OINCLineNum = inventoryCountingLine.LineNumber;
            inventoryCountingLine.ItemCode = updatedDelta.ItemCode;
            inventoryCountingLine.WarehouseCode = updatedDelta.Whs;
            // BinEntry is set only when the delta has a bin, and that bin must parse as an
            // integer.
            if (string.IsNullOrEmpty(updatedDelta.BinAbs) == false)
            {
                inventoryCountingLine.BinEntry = int.Parse(updatedDelta.BinAbs);
            }

            string uom = GetItemDetails(updatedDelta.ItemCode,false).Uom;
            if (GetItemDetails(updatedDelta.ItemCode, false).HasUoMGroup && !string.IsNullOrEmpty(uom))
            {
                inventoryCountingLine.UoMCode = uom;
            }
            UpdateDeltaListWithNewLineId(stockCountingDeltaWithUpdatedValues, updatedDelta, inventoryCountingLine.LineNumber, headerDocEntry);
            return inventoryCountingLine;
        }

        /// <summary>
        /// Every clone entry with the same item, warehouse and bin, ignoring case and including
        /// updatedDelta itself, gets CreateNewLine false and the given numbers. Later entries for
        /// that location therefore reuse this line instead of creating one.
        /// </summary>
        private void UpdateDeltaListWithNewLineId(List<StockCountingLineDelta> stockCountingDeltaWithUpdatedValues, StockCountingLineDelta updatedDelta, int lineNumber, int headerDocEntry)
        {
            foreach (StockCountingLineDelta bkp in stockCountingDeltaWithUpdatedValues.Where(x => x.ItemCode.Equals(updatedDelta.ItemCode, StringComparison.InvariantCultureIgnoreCase) && x.Whs.Equals(updatedDelta.Whs, StringComparison.InvariantCultureIgnoreCase) && x.BinAbs.Equals(updatedDelta.BinAbs, StringComparison.InvariantCultureIgnoreCase)))
            {
                bkp.CreateNewLine = false;
                bkp.OINCLineNum = lineNumber;
                bkp.OINCDocEntry = headerDocEntry;
            }
        }

        /// <summary>
        /// Returns an empty string when no header has been loaded.
        /// </summary>
        public string GetHeaderName()
        {
            if (Cache != null && Cache.HeaderInformation != null)
            {
                return Cache.HeaderInformation.InventoryCountingName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Rewrites the stored contents of every storage unit in the session and records each
        /// content row in a register record linked to the given inventory posting. It returns early
        /// when there is nothing cached or no storage unit to write.
        /// </summary>
        public void SaveSUDataToSAP(string token, int inventoryPostingDocNum, bool isHana)
        {
            if (Cache == null || Cache.DocumentLines == null)
            {
                return;
            }
            List<string> listOfSUCodes = BuildListOfSU();
            if (listOfSUCodes == null || listOfSUCodes.Count == 0)
            {
                return;
            }
            InventoryCountingQueries inventoryCountingQueries = new InventoryCountingQueries(isHana);
            CompanyService companyService = ConnectionManager.GetCompany(token).GetCompanyService();
            GeneralService generalService = companyService.GetGeneralService("CT_WMS_OIRG");
            GeneralDataParams generalDataParams = (GeneralDataParams)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            GeneralData oirgGeneralData = null;
            GeneralDataCollection irg1GeneralDataCollection = null;
            // The register record is located by this fixed target document type together with the
            // posting's entry; the same pair is stored on a newly created record.
            int trgDocType = 10000071;
            int trgDocEntry = inventoryPostingDocNum;
            string docEntry = inventoryCountingQueries.GetKeyFromInventoryRegister(token, trgDocType, trgDocEntry);
            // An existing register record has all its child rows removed, last to first, so the
            // rows below replace the earlier ones.
            if (string.IsNullOrEmpty(docEntry) == false)
            {
                generalDataParams.SetProperty("Code", docEntry);
                oirgGeneralData = generalService.GetByParams(generalDataParams);
                irg1GeneralDataCollection = oirgGeneralData.Child("CT_WMS_IRG1");
                int irg1Count = irg1GeneralDataCollection.Count;
                for (int l = irg1Count - 1; l >= 0; l--)
                {
                    irg1GeneralDataCollection.Remove(l);
                }
            }
            else
            {
                // Otherwise a new record is created with a generated code and the target fields,
                // and added before any child rows exist; its children are saved by the Update
                // calls in the loop.
                docEntry = new CodeGenerator("CT_WMS_OIRG").GenerateCode(token);
                oirgGeneralData = (GeneralData)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                oirgGeneralData.SetProperty("Code", docEntry);
                oirgGeneralData.SetProperty("U_TrgDocEnt", trgDocEntry);
                oirgGeneralData.SetProperty("U_TrgDocType", trgDocType);
                generalService.Add(oirgGeneralData);
                irg1GeneralDataCollection = oirgGeneralData.Child("CT_WMS_IRG1");
            }

            // Child row ids run from 1 across all storage units, not per unit, so U_LplLineId is
            // unique within the record.
            int lineIRG1Id = 1;
            foreach (string suCode in listOfSUCodes)
            {
                // Every code in the list comes from an SU header line, so a header line is found;
                // the unit must still exist in the database or the method throws before changing
                // it.
                StockCountingLine oicNlineSU = GetSUInfo(suCode);
                if (inventoryCountingQueries.SUExists(token, oicNlineSU.SUCode) == false)
                {
                    throw new Exception(string.Format("SU not found: {0}", oicNlineSU.SUCode));
                }
                string sukuKeyFromSu = inventoryCountingQueries.GetKeyFromSU(token, oicNlineSU.SUCode);
                IStorageUnit sapSUDocument = CoreManager.GetUDO(token, "CT_WMS_OSTU") as IStorageUnit;
                sapSUDocument.GetByKey(sukuKeyFromSu);

                // Update Header
                sapSUDocument.U_WhsCode = oicNlineSU.Whs;
                // Bin fields are written only when the SU has a bin, and BinAbs must parse as an
                // integer; the warehouse is always written.
                if (string.IsNullOrEmpty(oicNlineSU.BinAbs) == false)
                {
                    sapSUDocument.U_BinAbs = int.Parse(oicNlineSU.BinAbs);
                    string binCode = inventoryCountingQueries.GetBinCodeFromBinAbs(token, oicNlineSU.BinAbs);
                    sapSUDocument.U_BinCode = binCode;
                }

                if (string.IsNullOrEmpty(oicNlineSU.MasterSUCode) == false)
                {
                    sapSUDocument.U_Parent = oicNlineSU.MasterSUCode;
                }

                IStorageUnitLine sapSUDocumentLines = sapSUDocument.StorageUnitLines;
                // All existing content rows of the unit are deleted, last to first, so the unit
                // ends up holding exactly the rows written below.
                for (int j = sapSUDocumentLines.Count - 1; j >= 0; j--)
                {
                    sapSUDocumentLines.DelRowAtPos(j);
                }
                foreach (StockCountingLine stockCountingLine in GetSUContent(oicNlineSU.SUCode))
                {
                    sapSUDocumentLines = sapSUDocument.StorageUnitLines;
                    GeneralData irg1GeneralData = irg1GeneralDataCollection.Add();
                    // Item rows store their summed quantity with type "IT"; manage type "N"
                    // becomes "B" for a batch or "S" for a serial, and a serial overrides a batch
                    // if a row has both. Child-unit rows store the child's SU code with quantity 1
                    // and type "SU".
                    if (string.IsNullOrEmpty(stockCountingLine.ItemCode) == false)
                    {
                        sapSUDocumentLines.U_ItemCode = stockCountingLine.ItemCode;
                        sapSUDocumentLines.U_Quantity = (double)stockCountingLine.Quantity;
                        sapSUDocumentLines.U_ItemType = "IT";
                        irg1GeneralData.SetProperty("U_ItemCode", stockCountingLine.ItemCode);
                        irg1GeneralData.SetProperty("U_Quantity", (double)stockCountingLine.Quantity);
                        string manageType = "N";
                        int snOrbtnAbs = 0;
                        if (string.IsNullOrEmpty(stockCountingLine.BatchNumber) == false)
                        {
                            manageType = "B";
                            sapSUDocumentLines.U_DistNumber = stockCountingLine.BatchNumber;
                            irg1GeneralData.SetProperty("U_DistNumber", stockCountingLine.BatchNumber);
                            snOrbtnAbs = inventoryCountingQueries.GetAbsEntryFromBatch(token, stockCountingLine.ItemCode, stockCountingLine.BatchNumber);
                        }

                        if (string.IsNullOrEmpty(stockCountingLine.InternalSerialNumber) == false)
                        {
                            manageType = "S";
                            sapSUDocumentLines.U_DistNumber = stockCountingLine.InternalSerialNumber;
                            irg1GeneralData.SetProperty("U_DistNumber", stockCountingLine.InternalSerialNumber);
                            snOrbtnAbs = inventoryCountingQueries.GetAbsEntryFromSerial(token, stockCountingLine.ItemCode, stockCountingLine.InternalSerialNumber);
                        }
                        sapSUDocumentLines.U_ManageType = manageType;
                        sapSUDocumentLines.U_SnOrBtnAbs = snOrbtnAbs;
                    }
                    else if (string.IsNullOrEmpty(stockCountingLine.SUCode) == false)
                    {
                        sapSUDocumentLines.U_ItemCode = stockCountingLine.SUCode;
                        sapSUDocumentLines.U_Quantity = 1;
                        sapSUDocumentLines.U_ItemType = "SU";
                        irg1GeneralData.SetProperty("U_ItemCode", stockCountingLine.SUCode);
                        irg1GeneralData.SetProperty("U_Quantity", 1);
                    }
                    // The row's fields are filled before Add is called; the register child also
                    // receives the parent unit's warehouse, its SU code, the running line id and
                    // direction "IN".
                    sapSUDocumentLines.Add();
                    irg1GeneralData.SetProperty("U_WhsCode", oicNlineSU.Whs);
                    irg1GeneralData.SetProperty("U_LplCode", oicNlineSU.SUCode);
                    irg1GeneralData.SetProperty("U_LplLineId", lineIRG1Id);
                    irg1GeneralData.SetProperty("U_Direction", "IN");
                    lineIRG1Id++;
                }
                // The register record is saved once per storage unit, each time including every
                // child row added so far; the unit itself is then updated and disposed.
                generalService.Update(oirgGeneralData);
                sapSUDocument.Update();
                sapSUDocument.Dispose();
            }
            ((IDisposable)companyService).Dispose();
        }

        /// <summary>
        /// Orders storage units depth first, each parent before its children. Example: top-level
        /// SU1 containing SU2, which contains SU3, plus top-level SU4, gives SU1, SU2, SU3, SU4, so
        /// parents are written before their contents.
        /// </summary>
        private List<string> BuildListOfSU()
        {
            List<string> result = new List<string>();
            // Top-level units are de-duplicated by SU code with the default ordinal comparer,
            // keeping one entry per code.
            IEnumerable<StockCountingLine> suOnTopLevel = Cache.DocumentLines.Where(x => String.IsNullOrEmpty(x.ItemCode) && !String.IsNullOrEmpty(x.SUCode) && String.IsNullOrEmpty(x.MasterSUCode)).GroupBy(x => x.SUCode).Select(g => g.First());
            foreach (StockCountingLine line in suOnTopLevel)
            {
                result.Add(line.SUCode);
                AddChildsSU(result, line.SUCode);
            }
            return result;
        }
        private void AddChildsSU(List<string> listSU, string suCode)
        {
            // Children are matched to their parent ignoring case, and each child's own children
            // are added immediately after it.
            IEnumerable<StockCountingLine> suOnTopLevelOfChildSU = Cache.DocumentLines.Where(x => String.IsNullOrEmpty(x.ItemCode) && !String.IsNullOrEmpty(x.SUCode) && !String.IsNullOrEmpty(x.MasterSUCode) && x.MasterSUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase)).GroupBy(x => x.SUCode).Select(g => g.First());
            foreach (StockCountingLine line in suOnTopLevelOfChildSU)
            {
                listSU.Add(line.SUCode);
                AddChildsSU(listSU, line.SUCode);
            }
        }

        /// <summary>
        /// Sets the field read by HandleNewOrUpdatedLines to decide whether each touched line is
        /// marked as counted.
        /// </summary>
        private void ReadMarkUpdatedRowsAsCountedOption(string token, bool isHana)
        {
            InventoryCountingQueries inventoryCountingQueries = new InventoryCountingQueries(isHana);
            markUpdatedRowsAsCounted = inventoryCountingQueries.GetMarkLineAsCountedOption(token);
        }

        /// <summary>
        /// Returns the single warehouse and bin pair shared by every cached line, including
        /// storage-unit header lines. Example: all lines at W1 bin 10 gives that pair; lines at two
        /// bins give null.
        /// </summary>
        public WhsAndBinInfo GetDocumentWhsAndBin()
        {
            WhsAndBinInfo result = null;
            if (Cache == null || Cache.DocumentLines == null)
            {
                return result;
            }
            // Grouping on the anonymous type compares strings ordinally, so "w1" and "W1" count as
            // two locations.
            List<WhsAndBinInfo> whsAndBinList = Cache.DocumentLines.GroupBy(p => new { p.Whs, p.BinAbs }).Select(g => new WhsAndBinInfo { WhsCode = g.First().Whs, BinAbsEntry = g.First().BinAbs }).ToList();
            if (whsAndBinList.Count() == 1)
            {
                return whsAndBinList.FirstOrDefault();
            }
            return result;
        }

        /// <summary>
        /// Pages are zero-based: page 2 with size 20 returns rows 40 to 59. A page past the end
        /// returns an empty array.
        /// </summary>
        public SimpleBusinessItem[] GetPageAsArray(List<SimpleBusinessItem> stockCountingLineList, int pageSize, int page)
        {
            int startingRow = pageSize * page;
            return stockCountingLineList.Skip(startingRow).Take(pageSize).ToArray();
        }

        /// <summary>
        /// Delegates to the query class, which chooses the document rows that should receive the
        /// given dimensions.
        /// </summary>
        public static IEnumerable<int> GetRowsToUpdateDimensions(string token, bool isHana, int docEntry, string itemCode, string whsCode, int binEntry, InventoryCountingDimensions dimensions)
        {
            InventoryCountingQueries inventoryCountingQueries = new InventoryCountingQueries(isHana);
            return inventoryCountingQueries.GetRowsToUpdateDimensions(token, docEntry, itemCode, whsCode, binEntry, dimensions);
        }
        /// <summary>
        /// Copies all six dimension values, empty ones included, onto each row the query returns.
        /// Those values are used as positions in lines, so they must match the rows' indexes in
        /// that collection. The passed line argument is reassigned inside the loop.
        /// </summary>
        public static void UpdateDimensionsForOtherRows(string token, bool isHana, int docEntry, string itemCode, string whsCode, int binEntry, InventoryCountingLines lines, InventoryCountingLine line, InventoryCountingDimensions dimensions)
        {
            IEnumerable<int> linesToUpdate = GetRowsToUpdateDimensions(token, isHana, docEntry, itemCode, whsCode, binEntry, dimensions);
            if (!linesToUpdate.Any())
            {
                return;
            }
            foreach (var lineNumber in linesToUpdate)
            {
                line = lines.Item(lineNumber);
                string lineItemCode = line.ItemCode;
                int lineBinEntry = line.BinEntry;
                line.CostingCode = dimensions.CostingCode;
                line.CostingCode2 = dimensions.CostingCode2;
                line.CostingCode3 = dimensions.CostingCode3;
                line.CostingCode4 = dimensions.CostingCode4;
                line.CostingCode5 = dimensions.CostingCode5;
                line.ProjectCode = dimensions.ProjectCode;
            }
        }
    }
}
