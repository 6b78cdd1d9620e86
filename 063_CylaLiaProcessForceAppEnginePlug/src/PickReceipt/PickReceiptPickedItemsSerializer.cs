/*
 * Converts between a pick receipt's picked-item child rows and the flat PickReceiptPickedItems
 * model, carrying along the bin allocation rows that belong to each picked item. Bin allocations
 * are not nested under the picked item; they sit in a sibling collection on the parent pick
 * receipt, and a row belongs to a picked item when its U_SnAndBnLine equals that item's U_LineNum.
 * ToModel reads that link to gather allocations. Update, FillNew and FillNewExtended write the
 * item's fields and then prune and rewrite the linked allocation rows. Those writes go through the
 * collection's current-row cursor, moved with SetCurrentLine and Add.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickReceipt
{
    /// <summary>
    /// Each method reaches the parent document through the child's IAdvancedUDOChildBean.Parent, so
    /// a child that is not attached to an IPickReceipt leaves udo null and fails on the first
    /// parent access.
    /// </summary>
    public class PickReceiptPickedItemsSerializer : ProcessForceUdoChildBeanSerializer<PickReceiptPickedItems, IPickReceiptPickedItems>
    {
        /// <summary>
        /// Builds a model from one picked-item row plus every filled allocation row linked to it,
        /// so the result mirrors the parent's split storage as one nested object.
        /// </summary>
        public override PickReceiptPickedItems ToModel(IPickReceiptPickedItems udoChild)
        {
            // The parent is needed because allocations live on the pick receipt, not on the
            // picked-item row itself.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;
            // Fields are copied as they are. The two status values are converted by their
            // underlying numeric value between the API enums and the model enums, so both enum
            // pairs must keep matching numbers.
            var model = new PickReceiptPickedItems
            {
                U_ItemCode = udoChild.U_ItemCode,
                U_LicPlateItemCode = udoChild.U_LicPlateItemCode,
                U_Revision = udoChild.U_Revision,
                U_Receipted = udoChild.U_Receipted,
                U_SnSysNumber = udoChild.U_SnSysNumber,
                U_SnDistNumber = udoChild.U_SnDistNumber,
                U_SnMnfNumber = udoChild.U_SnMnfNumber,
                U_SnLotNumber = udoChild.U_SnLotNumber,
                U_LplCode = udoChild.U_LplCode,
                U_LplsPath = udoChild.U_LplsPath,
                U_BnDistNumber = udoChild.U_BnDistNumber,
                U_Quantity = udoChild.U_Quantity,
                U_BnMnfSerial = udoChild.U_BnMnfSerial,
                U_BnLotNumber = udoChild.U_BnLotNumber,
                U_BnInDate = udoChild.U_BnInDate,
                U_BnMnfDate = udoChild.U_BnMnfDate,
                U_BnExpDate = udoChild.U_BnExpDate,
                U_BnExpTime = udoChild.U_BnExpTime,
                U_BnWExpDate = udoChild.U_BnWExpDate,
                U_BnConsDate = udoChild.U_BnConsDate,
                U_BnWConsDate = udoChild.U_BnWConsDate,
                U_BnInspDate = udoChild.U_BnInspDate,
                U_BnLInspDate = udoChild.U_BnLInspDate,
                U_BnNInspDate = udoChild.U_BnNInspDate,
                U_BnStatus = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BatchStatus?)udoChild.U_BnStatus,
                U_BnQCStatus = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCStatus?)udoChild.U_BnQCStatus,
                U_BnNotes = udoChild.U_BnNotes,
                U_SupNumber = udoChild.U_SupNumber,
                U_Remarks = udoChild.U_Remarks,
                U_BestBefDate = udoChild.U_BestBefDate,
                U_Origin = udoChild.U_Origin,
                U_Location = udoChild.U_Location,
                U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are copied after the fixed fields, through the base serializer.
            UDFsToModel(udoChild, model);

            // The list is always created, so a picked item with no linked allocations gives an
            // empty list rather than null.
            model.BinAllocations = new List<PickReceiptBinAllocations>();
            udo.BinAllocations.Where(udoBinAllocations => udoChild.U_LineNum == udoBinAllocations.U_SnAndBnLine && (udoBinAllocations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoBinAllocations =>
            {
                // Each allocation is added to the list before its fields are set. The order of the
                // filtered rows is kept.
                var binAllocations = new PickReceiptBinAllocations();
                model.BinAllocations.Add(binAllocations);
                binAllocations.U_BinAbsEntry = udoBinAllocations.U_BinAbsEntry;
                binAllocations.U_Quantity = udoBinAllocations.U_Quantity;
                binAllocations.U_LineNum = udoBinAllocations.U_LineNum;
                // Allocation rows carry their own user-defined fields, which are copied the same
                // way as the item's.
                UDFsToModel(udoBinAllocations, binAllocations);
            });

            // The returned model is detached from the row. Changing it does not touch the document
            // until Update or a fill method runs.
            return model;
        }
        /// <summary>
        /// Applies a partial update to an existing picked-item row, then brings its linked
        /// allocations in line with the model: rows the model no longer lists are deleted, rows
        /// with a line number are edited, and rows with line number 0 are appended.
        /// </summary>
        public override IPickReceiptPickedItems Update(IPickReceiptPickedItems udoChild, PickReceiptPickedItems model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;
            // U_ReqItmLn is overwritten on every update with the line number of whatever
            // required-item row the parent currently points at. The caller must position that
            // cursor first.
            udoChild.U_ReqItmLn = udo.RequiredItems.U_LineNum;

            // Each field is written only when the model supplies it (non-null reference or
            // HasValue). An omitted field keeps its stored value, and a value cannot be cleared
            // through this path.
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_LicPlateItemCode.HasValue)
                udoChild.U_LicPlateItemCode = model.U_LicPlateItemCode.Value;
            if (model.U_Revision != null)
                udoChild.U_Revision = model.U_Revision;
            if (model.U_Receipted != null)
                udoChild.U_Receipted = model.U_Receipted;
            if (model.U_SnSysNumber.HasValue)
                udoChild.U_SnSysNumber = model.U_SnSysNumber.Value;
            if (model.U_SnDistNumber != null)
                udoChild.U_SnDistNumber = model.U_SnDistNumber;
            if (model.U_SnMnfNumber != null)
                udoChild.U_SnMnfNumber = model.U_SnMnfNumber;
            if (model.U_SnLotNumber != null)
                udoChild.U_SnLotNumber = model.U_SnLotNumber;
            if (model.U_LplCode != null)
                udoChild.U_LplCode = model.U_LplCode;
            if (model.U_LplsPath != null)
                udoChild.U_LplsPath = model.U_LplsPath;
            if (model.U_BnDistNumber != null)
                udoChild.U_BnDistNumber = model.U_BnDistNumber;
            // The model quantity is converted to double for storage, so digits beyond double
            // precision are lost.
            if (model.U_Quantity.HasValue)
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_BnMnfSerial != null)
                udoChild.U_BnMnfSerial = model.U_BnMnfSerial;
            if (model.U_BnLotNumber != null)
                udoChild.U_BnLotNumber = model.U_BnLotNumber;
            if (model.U_BnInDate.HasValue)
                udoChild.U_BnInDate = model.U_BnInDate.Value;
            if (model.U_BnMnfDate.HasValue)
                udoChild.U_BnMnfDate = model.U_BnMnfDate.Value;
            if (model.U_BnExpDate.HasValue)
                udoChild.U_BnExpDate = model.U_BnExpDate.Value;
            if (model.U_BnExpTime.HasValue)
                udoChild.U_BnExpTime = model.U_BnExpTime.Value;
            if (model.U_BnWExpDate.HasValue)
                udoChild.U_BnWExpDate = model.U_BnWExpDate.Value;
            if (model.U_BnConsDate.HasValue)
                udoChild.U_BnConsDate = model.U_BnConsDate.Value;
            if (model.U_BnWConsDate.HasValue)
                udoChild.U_BnWConsDate = model.U_BnWConsDate.Value;
            if (model.U_BnInspDate.HasValue)
                udoChild.U_BnInspDate = model.U_BnInspDate.Value;
            if (model.U_BnLInspDate.HasValue)
                udoChild.U_BnLInspDate = model.U_BnLInspDate.Value;
            if (model.U_BnNInspDate.HasValue)
                udoChild.U_BnNInspDate = model.U_BnNInspDate.Value;
            // These enum casts go by numeric value, the reverse of the mapping in ToModel.
            if (model.U_BnStatus.HasValue)
                udoChild.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)model.U_BnStatus.Value;
            if (model.U_BnQCStatus.HasValue)
                udoChild.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)model.U_BnQCStatus.Value;
            if (model.U_BnNotes != null)
                udoChild.U_BnNotes = model.U_BnNotes;
            if (model.U_SupNumber != null)
                udoChild.U_SupNumber = model.U_SupNumber;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_BestBefDate.HasValue)
                udoChild.U_BestBefDate = model.U_BestBefDate.Value;
            if (model.U_Origin != null)
                udoChild.U_Origin = model.U_Origin;
            if (model.U_Location != null)
                udoChild.U_Location = model.U_Location;

            // The item's user-defined fields are written after the fixed fields, so a user-defined
            // field sharing a name with a fixed one is written last.
            UDFsToUdo(udoChild, model, true);

            // A null list counts as empty. With no model allocations, the deletion step below
            // removes every allocation row linked to this item.
            if (model.BinAllocations == null)
                model.BinAllocations = new List<PickReceiptBinAllocations>();
            // Childs gives the whole allocation row set, independent of the cursor. It serves both
            // for finding rows to delete and for looking up existing rows by line number.
            var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Selects rows linked to this item that are either absent from the model by U_LineNum
            // or blank, and deletes them by position from highest to lowest. For positions 1 and
            // 4, deleting 4 first leaves position 1 valid, while deleting 1 first would move the
            // old row 4 to 3.
            binAllocationsMasterBean.Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == udoChild.U_LineNum && (!(model.BinAllocations.Any(binAllocations => childBean.U_LineNum == binAllocations.U_LineNum)) || !((childBean as IAdvancedUDOChildBean).IsRowFilled())))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.BinAllocations.DelRowAtPos(i));
            // Runs after pruning, so a blank trailing row left by the deletions can be reused for
            // new allocations.
            model.BinAllocations.ForEach(binAllocations =>
            {
                IPickReceiptBinAllocations udoBinAllocations = null;
                // Line number 0 marks a new allocation that has no stored row yet.
                if (binAllocations.U_LineNum == 0)
                {
                    // Moves to the last row and reuses it when it is blank. Otherwise it adds a
                    // row and moves onto it, so repeated updates do not pile up empty rows.
                    udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                    if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                        udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                    }
                    // The collection object stands for its current row, so writes through this
                    // reference land on the row just selected.
                    udoBinAllocations = udo.BinAllocations;
                }
                else
                {
                    // Looks up the row by U_LineNum across all allocation rows, not only those
                    // linked to this item. The following step relinks whichever row matches to
                    // this item.
                    udoBinAllocations = binAllocationsMasterBean.FirstOrDefault(childBean => (childBean as IPickReceiptBinAllocations).U_LineNum == binAllocations.U_LineNum) as IPickReceiptBinAllocations;
                    // An unknown line number stops the update with NotFoundException naming the
                    // field and the value. Allocations processed before it, and the deletions
                    // above, have already been applied.
                    if (udoBinAllocations == null)
                        throw new NotFoundException(typeof(IPickReceiptBinAllocations).FullName + '.' + nameof(IPickReceiptBinAllocations.U_LineNum), $"{binAllocations.U_LineNum}");
                }
                // The link is written for both new and existing rows, so a new row is attached to
                // this picked item.
                udoBinAllocations.U_SnAndBnLine = udoChild.U_LineNum;
                if (binAllocations.U_BinAbsEntry.HasValue)
                    udoBinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                // The allocation quantity is converted to double, as the item quantity is.
                if (binAllocations.U_Quantity.HasValue)
                    udoBinAllocations.U_Quantity = (double)binAllocations.U_Quantity.Value;

                // The allocation's user-defined fields are written to the same row object selected
                // above.
                UDFsToUdo(udoBinAllocations, binAllocations, true);
            });
            // The same row instance that was passed in is returned, now modified.
            return udoChild;
        }
        /// <summary>
        /// Fills a newly added picked-item row. Unlike Update, it never matches allocations by line
        /// number: every model allocation is appended as a new row.
        /// </summary>
        public override IPickReceiptPickedItems FillNew(IPickReceiptPickedItems udoChild, PickReceiptPickedItems model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;
            // As in Update, the required-item link comes from the parent's current RequiredItems
            // row.
            udoChild.U_ReqItmLn = udo.RequiredItems.U_LineNum;

            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_LicPlateItemCode.HasValue)
                udoChild.U_LicPlateItemCode = model.U_LicPlateItemCode.Value;
            if (model.U_Revision != null)
                udoChild.U_Revision = model.U_Revision;
            if (model.U_Receipted != null)
                udoChild.U_Receipted = model.U_Receipted;
            if (model.U_SnSysNumber.HasValue)
                udoChild.U_SnSysNumber = model.U_SnSysNumber.Value;
            if (model.U_SnDistNumber != null)
                udoChild.U_SnDistNumber = model.U_SnDistNumber;
            if (model.U_SnMnfNumber != null)
                udoChild.U_SnMnfNumber = model.U_SnMnfNumber;
            if (model.U_SnLotNumber != null)
                udoChild.U_SnLotNumber = model.U_SnLotNumber;
            if (model.U_LplCode != null)
                udoChild.U_LplCode = model.U_LplCode;
            if (model.U_LplsPath != null)
                udoChild.U_LplsPath = model.U_LplsPath;
            if (model.U_BnDistNumber != null)
                udoChild.U_BnDistNumber = model.U_BnDistNumber;
            // Same conditional copy and double conversion as in Update.
            if (model.U_Quantity.HasValue)
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_BnMnfSerial != null)
                udoChild.U_BnMnfSerial = model.U_BnMnfSerial;
            if (model.U_BnLotNumber != null)
                udoChild.U_BnLotNumber = model.U_BnLotNumber;
            if (model.U_BnInDate.HasValue)
                udoChild.U_BnInDate = model.U_BnInDate.Value;
            if (model.U_BnMnfDate.HasValue)
                udoChild.U_BnMnfDate = model.U_BnMnfDate.Value;
            if (model.U_BnExpDate.HasValue)
                udoChild.U_BnExpDate = model.U_BnExpDate.Value;
            if (model.U_BnExpTime.HasValue)
                udoChild.U_BnExpTime = model.U_BnExpTime.Value;
            if (model.U_BnWExpDate.HasValue)
                udoChild.U_BnWExpDate = model.U_BnWExpDate.Value;
            if (model.U_BnConsDate.HasValue)
                udoChild.U_BnConsDate = model.U_BnConsDate.Value;
            if (model.U_BnWConsDate.HasValue)
                udoChild.U_BnWConsDate = model.U_BnWConsDate.Value;
            if (model.U_BnInspDate.HasValue)
                udoChild.U_BnInspDate = model.U_BnInspDate.Value;
            if (model.U_BnLInspDate.HasValue)
                udoChild.U_BnLInspDate = model.U_BnLInspDate.Value;
            if (model.U_BnNInspDate.HasValue)
                udoChild.U_BnNInspDate = model.U_BnNInspDate.Value;
            if (model.U_BnStatus.HasValue)
                udoChild.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)model.U_BnStatus.Value;
            if (model.U_BnQCStatus.HasValue)
                udoChild.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)model.U_BnQCStatus.Value;
            if (model.U_BnNotes != null)
                udoChild.U_BnNotes = model.U_BnNotes;
            if (model.U_SupNumber != null)
                udoChild.U_SupNumber = model.U_SupNumber;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_BestBefDate.HasValue)
                udoChild.U_BestBefDate = model.U_BestBefDate.Value;
            if (model.U_Origin != null)
                udoChild.U_Origin = model.U_Origin;
            if (model.U_Location != null)
                udoChild.U_Location = model.U_Location;

            // User-defined fields are written before the allocations, matching Update.
            UDFsToUdo(udoChild, model, true);

            // A null list means no allocations are appended. Existing linked rows are still
            // removed when WithDefauls is false.
            if (model.BinAllocations == null)
                model.BinAllocations = new List<PickReceiptBinAllocations>();
            // Captures the full allocation row set, used to find rows already linked to this new
            // item's line number.
            var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must hold a value, because reading .Value on a null nullable throws.
            // When it is false, allocation rows already linked to this item are deleted, highest
            // position first, before appending. When it is true, they are kept and the model's
            // rows are added after them.
            if (!model.WithDefauls.Value)
                binAllocationsMasterBean.Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.BinAllocations.DelRowAtPos(i));
            // Each model allocation gets its own row through the current-row cursor, in list
            // order.
            model.BinAllocations.ForEach(binAllocations =>
            {
                // Reuses a blank last row when there is one. Otherwise it adds a row and selects
                // it, so the first allocation can fill the empty row a new document may already
                // hold.
                udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.BinAllocations.Add();
                    udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                }
                // Links the appended row to this item through the item's line number as it stands
                // after the fields above were written.
                udo.BinAllocations.U_SnAndBnLine = udoChild.U_LineNum;
                if (binAllocations.U_BinAbsEntry.HasValue)
                    udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                // The allocation quantity is converted to double.
                if (binAllocations.U_Quantity.HasValue)
                    udo.BinAllocations.U_Quantity = (double)binAllocations.U_Quantity.Value;

                // Written through udo.BinAllocations, which at this point is the row just
                // selected.
                UDFsToUdo(udo.BinAllocations, binAllocations, true);
            });
            // The same row instance that was passed in is returned, now filled.
            return udoChild;
        }

        /// <summary>
        /// Works like FillNew but also writes the caller's line numbers into the item row and each
        /// allocation row through the string indexer, so the rows keep the numbers given in the
        /// model.
        /// </summary>
        protected override IPickReceiptPickedItems FillNewExtended(IPickReceiptPickedItems udoChild, PickReceiptPickedItems model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;
            // Sets the line number first, because the deletion filter and the allocation links
            // below read udoChild.U_LineNum. Setting it later would link allocations to the row's
            // earlier number.
            udoChild["U_LineNum"] = model.U_LineNum;
            // As in the other fill paths, the required-item link follows the parent's current
            // RequiredItems row.
            udoChild.U_ReqItmLn = udo.RequiredItems.U_LineNum;

            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_LicPlateItemCode.HasValue)
                udoChild.U_LicPlateItemCode = model.U_LicPlateItemCode.Value;
            if (model.U_Revision != null)
                udoChild.U_Revision = model.U_Revision;
            if (model.U_Receipted != null)
                udoChild.U_Receipted = model.U_Receipted;
            if (model.U_SnSysNumber.HasValue)
                udoChild.U_SnSysNumber = model.U_SnSysNumber.Value;
            if (model.U_SnDistNumber != null)
                udoChild.U_SnDistNumber = model.U_SnDistNumber;
            if (model.U_SnMnfNumber != null)
                udoChild.U_SnMnfNumber = model.U_SnMnfNumber;
            if (model.U_SnLotNumber != null)
                udoChild.U_SnLotNumber = model.U_SnLotNumber;
            if (model.U_LplCode != null)
                udoChild.U_LplCode = model.U_LplCode;
            if (model.U_LplsPath != null)
                udoChild.U_LplsPath = model.U_LplsPath;
            if (model.U_BnDistNumber != null)
                udoChild.U_BnDistNumber = model.U_BnDistNumber;
            // Quantity is stored as double, as in the other methods.
            if (model.U_Quantity.HasValue)
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_BnMnfSerial != null)
                udoChild.U_BnMnfSerial = model.U_BnMnfSerial;
            if (model.U_BnLotNumber != null)
                udoChild.U_BnLotNumber = model.U_BnLotNumber;
            if (model.U_BnInDate.HasValue)
                udoChild.U_BnInDate = model.U_BnInDate.Value;
            if (model.U_BnMnfDate.HasValue)
                udoChild.U_BnMnfDate = model.U_BnMnfDate.Value;
            if (model.U_BnExpDate.HasValue)
                udoChild.U_BnExpDate = model.U_BnExpDate.Value;
            if (model.U_BnExpTime.HasValue)
                udoChild.U_BnExpTime = model.U_BnExpTime.Value;
            if (model.U_BnWExpDate.HasValue)
                udoChild.U_BnWExpDate = model.U_BnWExpDate.Value;
            if (model.U_BnConsDate.HasValue)
                udoChild.U_BnConsDate = model.U_BnConsDate.Value;
            if (model.U_BnWConsDate.HasValue)
                udoChild.U_BnWConsDate = model.U_BnWConsDate.Value;
            if (model.U_BnInspDate.HasValue)
                udoChild.U_BnInspDate = model.U_BnInspDate.Value;
            if (model.U_BnLInspDate.HasValue)
                udoChild.U_BnLInspDate = model.U_BnLInspDate.Value;
            if (model.U_BnNInspDate.HasValue)
                udoChild.U_BnNInspDate = model.U_BnNInspDate.Value;
            if (model.U_BnStatus.HasValue)
                udoChild.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)model.U_BnStatus.Value;
            if (model.U_BnQCStatus.HasValue)
                udoChild.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)model.U_BnQCStatus.Value;
            if (model.U_BnNotes != null)
                udoChild.U_BnNotes = model.U_BnNotes;
            if (model.U_SupNumber != null)
                udoChild.U_SupNumber = model.U_SupNumber;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_BestBefDate.HasValue)
                udoChild.U_BestBefDate = model.U_BestBefDate.Value;
            if (model.U_Origin != null)
                udoChild.U_Origin = model.U_Origin;
            if (model.U_Location != null)
                udoChild.U_Location = model.U_Location;

            // User-defined fields are written before the allocation rows.
            UDFsToUdo(udoChild, model, true);

            // A null list counts as empty, so no allocation rows are appended.
            if (model.BinAllocations == null)
                model.BinAllocations = new List<PickReceiptBinAllocations>();
            // The full allocation row set, used to find rows already linked to the line number set
            // above.
            var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Uses the same WithDefauls rule and descending-position deletion as FillNew, now
            // keyed to the line number from the model.
            if (!model.WithDefauls.Value)
                binAllocationsMasterBean.Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.BinAllocations.DelRowAtPos(i));
            // Appends each model allocation in order, reusing a blank last row when one exists.
            model.BinAllocations.ForEach(binAllocations =>
            {
                // Selecting the last row and checking whether it is filled keeps empty rows from
                // piling up between allocations.
                udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.BinAllocations.Add();
                    udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                }
                // The allocation's line number is written from the model before its other fields,
                // so later Update calls can match this row by that number.
                udo.BinAllocations["U_LineNum"] = binAllocations.U_LineNum;
                // Links the row to the item line number written at the start of the method.
                udo.BinAllocations.U_SnAndBnLine = udoChild.U_LineNum;
                if (binAllocations.U_BinAbsEntry.HasValue)
                    udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                if (binAllocations.U_Quantity.HasValue)
                    udo.BinAllocations.U_Quantity = (double)binAllocations.U_Quantity.Value;

                // The allocation's user-defined fields go to the currently selected row.
                UDFsToUdo(udo.BinAllocations, binAllocations, true);
            });

            // Returns the same row instance, now filled.
            return udoChild;
        }
    }
}
