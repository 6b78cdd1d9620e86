/*
 * Checks a batch of bin location transfer lines against each target bin's configured restrictions
 * and collects one translated error per violating bin. CheckRestrictions loads the restriction
 * records for the target bins. It loads current stock rows only for bins whose rules depend on
 * existing contents, and loads extended item data for the group and unit-of-measure comparisons.
 * It then groups the lines by bin and runs transaction, item, unit-of-measure and min/max quantity
 * checks in that order. The first failing check throws, a per-bin catch records an Error with the
 * matching reason code, and the loop moves on to the next bin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions
{
    /// <summary>
    /// Holds no state of its own beyond the three injected services; every value built during a
    /// check is local to CheckRestrictions.
    /// </summary>
    public class InventoryRestrictionsManager : IRestrictionManagerService
    {
        /// <summary>
        /// Supplies current stock rows per bin (item, item group, unit of measure, unit group and
        /// quantity), used by the "single ..." checks and the min/max sums.
        /// </summary>
        private readonly IBinLocationsQuantityService _quantityService;
        /// <summary>
        /// Supplies the restriction record for each bin entry that the transfer lines target.
        /// </summary>
        private readonly IBinLocationsRestrictionService _restrictionService;
        /// <summary>
        /// Supplies per-item group and unit-of-measure data, matched to transfer lines by item
        /// code.
        /// </summary>
        private readonly IItemsDataService _itemsDataService;

        /// <summary>
        /// The services are stored as given and are first used when CheckRestrictions runs.
        /// </summary>
        public InventoryRestrictionsManager(
            IBinLocationsQuantityService quantityService,
            IBinLocationsRestrictionService restrictionService,
            IItemsDataService itemsDataService)
        {
            _quantityService = quantityService;
            _restrictionService = restrictionService;
            _itemsDataService = itemsDataService;
        }
        /// <summary>
        /// PostSharp's Log aspect adds diagnostic logging around this call.
        /// </summary>
        [Log]
        public bool CheckRestrictions(IEnumerable<BinLocationTransfer> dataToCheck, out Result result)
        {
            // The result is created before any early return, so callers always receive a non-null
            // out value, even for null or empty input.
            result = new Result();

            // Null or empty input has nothing that could break a rule, so the method returns at
            // once with the success flag of the fresh, error-free result.
            if (dataToCheck == null || !dataToCheck.Any())
            {
                return result.Success;
            }

            // Bin entries are passed on as they appear, duplicates included; grouping by bin
            // happens later in the loop.
            var transferToAbsIds = dataToCheck.Select(p => p.BinAbsEntry);
            IEnumerable<BinLocationRestrictions> restrictions = _restrictionService.GetBinRestrictions(transferToAbsIds);
            // When none of the target bins has a restriction record, every transfer is allowed.
            if (!restrictions.Any())
            {
                return result.Success;
            }

            // Only these rules depend on what is already in the bin, such as its quantity or its
            // current item, group or unit, so stock is fetched just for bins with one of them; a
            // bin with only a SpecificItem rule gets no quantity lookup.
            var binRestrictions = restrictions.Where(p => p.MaxQuantity > 0 || p.MinQuantity > 0 ||
                                                          p.ItemRestrictionType == ItemRestrictions.SingleItemOnly ||
                                                          p.ItemRestrictionType == ItemRestrictions.SingleItemGroupOnly ||
                                                          p.UomRestrictionType == UomRestrictions.SingleUomOnly ||
                                                          p.UomRestrictionType == UomRestrictions.SingleUomGroupOnly ||
                                                          p.BatchRestrictionType == BatchRestrictions.SingleBatch);

            // Quantities are requested once for all affected bins and are later filtered per bin
            // by BinAbsEntry.
            IEnumerable<BinLocationQuantity> quantities = _quantityService.GetQuantityForBins(binRestrictions);

            if (!restrictions.Any())
            {
                return result.Success;
            }

            // Extended item data is loaded once for the whole batch. Lines whose item code has no
            // entry here drop out of the joins below, so the group and unit-of-measure checks do
            // not cover them.
            IEnumerable<ItemsExtendedData> itemsExtendedData = _itemsDataService.GetExtendedItemsData(dataToCheck, restrictions);
            // Holds the reason code of the check that is about to throw; the per-bin catch turns
            // it into the numeric error code, so it is assigned just before each throw.
            var currentError = BinLocationErrorReasons.None;
            // The outer handler records anything that escapes the per-bin handler as an error
            // without a reason code, rather than letting it reach the caller.
            try
            {
                // Each group holds all transfer lines for one bin, so a bin with several lines is
                // judged on their combined effect, for example in the min/max totals.
                foreach (var transferToBinLocation in dataToCheck.GroupBy(x => x.BinAbsEntry))
                {
                    // The first check that throws ends the work on this bin, so at most one error
                    // is recorded per bin, and the remaining bins are still checked.
                    try
                    {
                        // A record with AbsEntry 0 is treated as meaning the bin has no
                        // restriction, and the bin is skipped.
                        var restriction = restrictions.Where(x => x.AbsEntry == transferToBinLocation.Key).FirstOrDefault();
                        if (restriction.AbsEntry == 0)
                        {
                            continue;
                        }

                        #region Transaction restrictions
                        switch (restriction.TransactionRestrictionType)
                        {
                            // The bin is closed to all movements, so every group that reaches this
                            // case fails.
                            case TransactionRestrictions.AllTransactions:
                                currentError = BinLocationErrorReasons.TransactionRestrictionsAllTransactions;
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationTransactionRestrictionsAllTransactions", restriction.BinLocationCode));
                            // Inbound only: a single outgoing line for the bin fails the group. A
                            // FirstOrDefault result with BinAbsEntry above zero is how this code
                            // tests that a matching line exists.
                            case TransactionRestrictions.InboundTransactions:
                                if (transferToBinLocation.Where((x) => x.Direction == InventoryDirection.OutPut).FirstOrDefault().BinAbsEntry > 0)
                                {
                                    currentError = BinLocationErrorReasons.TransactionRestrictionsInboundTransactions;
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationTransactionRestrictionsInboundTransactions", restriction.BinLocationCode));
                                }
                                break;
                            // Outbound only: the reverse case, where any incoming line fails the
                            // group.
                            case TransactionRestrictions.OutboundTransactions:
                                if (transferToBinLocation.Where((x) => x.Direction == InventoryDirection.Input).FirstOrDefault().BinAbsEntry > 0)
                                {
                                    currentError = BinLocationErrorReasons.TransactionRestrictionsOutboundTransactions;
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationTransactionRestrictionsOutboundTransactions", restriction.BinLocationCode));
                                }
                                break;
                            default:
                                break;
                        }
                        #endregion

                        #region Item restrictions
                        switch (restriction.ItemRestrictionType)
                        {
                            // Every line must carry the configured item code, compared ignoring
                            // case, and the first line with another code is named in the message.
                            // An empty configured code turns the check off.
                            case ItemRestrictions.SpecificItem:
                                if (!string.IsNullOrEmpty(restriction.ItemCode))
                                {
                                    var itemCode = restriction.ItemCode;
                                    var foundTransferCode = transferToBinLocation.Where(x => !x.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                    if (foundTransferCode.BinAbsEntry > 0)
                                    {
                                        currentError = BinLocationErrorReasons.ItemRestrictionsSpecificItem;
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationItemRestrictionsSpecificItem", foundTransferCode.ItemCode, restriction.BinLocationCode, restriction.ItemCode));
                                    }
                                }

                                break;
                            // The bin's current item is taken from its first stock row when the
                            // bin's summed quantity is positive, and every transfer line must
                            // match that item. When the bin is empty, any item is accepted.
                            case ItemRestrictions.SingleItemOnly:
                                var quantityForBins = quantities.Where((x) => x.BinAbsEntry == transferToBinLocation.Key);
                                if (quantityForBins.Sum((x) => x.Quantity) > 0) //there is some quantity for this bin - we need to know item code for this
                                {
                                    var itemCode = quantityForBins.Select((x) => x.ItemCode).FirstOrDefault();
                                    if (!string.IsNullOrEmpty(itemCode))
                                    {
                                        //Now we can compare with our item code.
                                        var foundTransferCode = transferToBinLocation.Where(x => !x.ItemCode.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                        if (foundTransferCode.BinAbsEntry > 0)
                                        {
                                            currentError = BinLocationErrorReasons.ItemRestrictionsSingleItemOnly;
                                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationItemRestrictionsSingleItemOnly", foundTransferCode.ItemCode, restriction.BinLocationCode, itemCode));
                                        }
                                    }
                                }

                                break;
                            // Lines are joined to their extended data to get each item's group,
                            // and the first line whose group differs from the configured one
                            // fails. A configured group of zero or less turns the check off.
                            case ItemRestrictions.SpecificItemGroup:
                                var itemGroup = restriction.ItemGroup;
                                if (itemGroup > 0)
                                {
                                    var foundItemGroup = transferToBinLocation.Join(itemsExtendedData, transfer => transfer.ItemCode, extended => extended.ItemCode, (transfer, extended) => new { BinAbsEntry = transfer.BinAbsEntry, ItemGroup = extended.ItemGroup, ItemGroupCode = extended.ItemGroupCode })
                                                                                  .Where(x => x.ItemGroup != itemGroup).FirstOrDefault();
                                    if (foundItemGroup != null && foundItemGroup.BinAbsEntry > 0)
                                    {
                                        currentError = BinLocationErrorReasons.ItemRestrictionsSpecificItemGroup;
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationItemRestrictionsSpecificItemGroup", foundItemGroup.ItemGroupCode, restriction.BinLocationCode, restriction.ItemGroupCode));
                                    }

                                }

                                break;
                            // Works like SingleItemOnly but for item groups. The bin's group comes
                            // from its first stock row with a positive group, and only when the
                            // bin currently holds a positive quantity.
                            case ItemRestrictions.SingleItemGroupOnly:
                                var forBin = quantities.Where((x) => x.BinAbsEntry == transferToBinLocation.Key);
                                if (forBin.Sum((x) => x.Quantity) > 0)
                                {
                                    var binLocationGroup = forBin.Where((x) => x.ItemGroup > 0).Select(x => new { ItemGroup = x.ItemGroup, ItemGroupCode = x.ItemGroupCode }).FirstOrDefault();
                                    if (binLocationGroup != null && binLocationGroup.ItemGroup > 0)
                                    {
                                        var foundItemGroup = transferToBinLocation.Join(itemsExtendedData, transfer => transfer.ItemCode, extended => extended.ItemCode, (transfer, extended) => new { BinAbsEntry = transfer.BinAbsEntry, ItemGroup = extended.ItemGroup, ItemGroupCode = extended.ItemGroupCode })
                                                                                  .Where(x => x.ItemGroup != binLocationGroup.ItemGroup).FirstOrDefault();
                                        if (foundItemGroup != null && foundItemGroup.BinAbsEntry > 0)
                                        {
                                            currentError = BinLocationErrorReasons.ItemRestrictionsSingleItemGroupOnly;
                                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationItemRestrictionsSingleItemGroupOnly", foundItemGroup.ItemGroupCode, restriction.BinLocationCode, binLocationGroup.ItemGroupCode));
                                        }
                                    }
                                }

                                break;
                            default:
                                break;
                        }
                        #endregion

                        #region UoM Restrictions
                        switch (restriction.UomRestrictionType)
                        {
                            // Follows the SpecificItemGroup pattern, comparing each item's
                            // unit-of-measure entry with the configured one; an entry of 0 turns
                            // the check off.
                            case UomRestrictions.SpecificUom:
                                var uomEntry = restriction.UomEntry;
                                if (uomEntry != 0)
                                {
                                    var foundUom = transferToBinLocation.Join(itemsExtendedData, transfer => transfer.ItemCode, extended => extended.ItemCode, (transfer, extended) => new { BinAbsEntry = transfer.BinAbsEntry, UomEntry = extended.UomEntry, UomCode = extended.UomCode })
                                                                                  .Where(x => x.UomEntry != uomEntry).FirstOrDefault();
                                    if (foundUom != null && foundUom.BinAbsEntry > 0)
                                    {
                                        currentError = BinLocationErrorReasons.UomRestrictionsSpecificUom;
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationUomRestrictionsSpecificUom", foundUom.UomCode, restriction.BinLocationCode, restriction.UomCode));
                                    }

                                }

                                break;
                            // The bin's current unit comes from its first stock row with a
                            // non-zero entry, and only a bin holding a positive quantity is
                            // checked. Any line whose item uses another unit fails.
                            case UomRestrictions.SingleUomOnly:
                                var forBin = quantities.Where((x) => x.BinAbsEntry == transferToBinLocation.Key);
                                if (forBin.Sum((x) => x.Quantity) > 0)
                                {
                                    var binLocationUom = forBin.Where((x) => x.UomEntry != 0).Select(x => new { UomEntry = x.UomEntry, UomCode = x.UomCode }).FirstOrDefault();
                                    if (binLocationUom != null && binLocationUom.UomEntry != 0)
                                    {
                                        var foundUom = transferToBinLocation.Join(itemsExtendedData, transfer => transfer.ItemCode, extended => extended.ItemCode, (transfer, extended) => new { BinAbsEntry = transfer.BinAbsEntry, UomEntry = extended.UomEntry, UomCode = extended.UomCode })
                                                                                  .Where(x => x.UomEntry != binLocationUom.UomEntry).FirstOrDefault();
                                        if (foundUom != null && foundUom.BinAbsEntry > 0)
                                        {
                                            currentError = BinLocationErrorReasons.UomRestrictionsSingleUomOnly;
                                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationUomRestrictionsSingleUomOnly", foundUom.UomCode, restriction.BinLocationCode, binLocationUom.UomCode));
                                        }
                                    }
                                }

                                break;
                            // Compares each item's unit-of-measure group with the configured
                            // group; a group of 0 turns the check off.
                            case UomRestrictions.SpecificUomGroup:
                                var uomGroup = restriction.UomGroup;
                                if (uomGroup != 0)
                                {
                                    var foundUom = transferToBinLocation.Join(itemsExtendedData, transfer => transfer.ItemCode, extended => extended.ItemCode, (transfer, extended) => new { BinAbsEntry = transfer.BinAbsEntry, UomGroup = extended.UomGroup, UomGroupCode = extended.UomGroupCode })
                                                                                  .Where(x => x.UomGroup != uomGroup).FirstOrDefault();
                                    if (foundUom != null && foundUom.BinAbsEntry > 0)
                                    {
                                        currentError = BinLocationErrorReasons.UomRestrictionsSpecificUomGroup;
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationUomRestrictionsSpecificUomGroup", foundUom.UomGroupCode, restriction.BinLocationCode, restriction.UomGroupCode));
                                    }

                                }

                                break;
                            // The bin's current unit group is taken from the first non-zero stock
                            // row of a non-empty bin, and every line's item must belong to that
                            // group.
                            case UomRestrictions.SingleUomGroupOnly:
                                var forBinGroup = quantities.Where((x) => x.BinAbsEntry == transferToBinLocation.Key);
                                if (forBinGroup.Sum((x) => x.Quantity) > 0)
                                {
                                    var binLocationUomGroup = forBinGroup.Where((x) => x.UomGroup != 0).Select(x => new { UomGroup = x.UomGroup, UomGroupCode = x.UomGroupCode }).FirstOrDefault();
                                    if (binLocationUomGroup != null && binLocationUomGroup.UomGroup != 0)
                                    {
                                        var foundUom = transferToBinLocation.Join(itemsExtendedData, transfer => transfer.ItemCode, extended => extended.ItemCode, (transfer, extended) => new { BinAbsEntry = transfer.BinAbsEntry, UomGroup = extended.UomGroup, UomGroupCode = extended.UomGroupCode })
                                                                                  .Where(x => x.UomGroup != binLocationUomGroup.UomGroup).FirstOrDefault();
                                        if (foundUom != null && foundUom.BinAbsEntry > 0)
                                        {
                                            currentError = BinLocationErrorReasons.UomRestrictionsSingleUomGroupOnly;
                                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationUomRestrictionsSingleUomGroupOnly", foundUom.UomGroupCode, restriction.BinLocationCode, binLocationUomGroup.UomGroupCode));
                                        }
                                    }
                                }

                                break;
                            default:
                                break;
                        }
                        #endregion

                        #region Batch Restrictions
                        var batchRestriction = restriction.BatchRestrictionType;
                        #endregion

                        #region Bin restrictions
                        // The sums start at -1 but are compared only when MinQuantity or
                        // MaxQuantity is above zero, and in that case the block below always
                        // overwrites them first.
                        double sumInput, sumOutput, sumInBin;
                        sumInput = sumOutput = sumInBin = -1;
                        if (restriction.MinQuantity > 0 || restriction.MaxQuantity > 0)
                        {
                            double inputQuantity = transferToBinLocation.Where(x => x.Direction == InventoryDirection.Input).Sum(x => x.Quantity);
                            sumOutput = transferToBinLocation.Where(x => x.Direction == InventoryDirection.OutPut).Sum(x => x.Quantity);
                            // sumInput is the net change for this bin: the incoming quantity minus
                            // the outgoing quantity.
                            sumInput = inputQuantity - sumOutput;
                            // Adds up the stock of all rows for the bin. For example, if the bin
                            // holds 10 and the lines bring in 5 and take out 2, sumInput is 3 and
                            // the projected total is 13.
                            sumInBin = quantities.Where((x) => x.BinAbsEntry == transferToBinLocation.Key).Sum(x => x.Quantity);

                        }
                        // The projected total must stay within the limits. With the numbers above,
                        // a minimum of 15 fails here (13 < 15) and a maximum of 12 fails below (13
                        // > 12). A limit of 0 means no limit, and the minimum is tested first, so
                        // when both are broken only the minimum is reported.
                        if (restriction.MinQuantity > 0 && sumInBin + sumInput < restriction.MinQuantity)
                        {
                            currentError = BinLocationErrorReasons.MinQuantity;
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationMinQuantityRestriction", sumInBin, sumInput, restriction.MinQuantity, restriction.BinLocationCode));
                        }
                        else if (restriction.MaxQuantity > 0 && sumInBin + sumInput > restriction.MaxQuantity)
                        {
                            currentError = BinLocationErrorReasons.MaxQuantity;
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_BinLocationMaxQuantityRestriction", sumInBin, sumInput, restriction.MaxQuantity, restriction.BinLocationCode));
                        }

                    }
                        #endregion
                    catch (Exception ex)
                    {
                        // Stores the reason code as an int together with the exception's message,
                        // which for the checks above is the translated text built before throwing.
                        result.Add(new Error((int)currentError, ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                // This error carries only the message, with no reason code.
                result.Add(new Error(ex.Message));
            }

            // Callers get the success flag here, and the collected errors through the out
            // parameter.
            return result.Success;
        }
    }
}
