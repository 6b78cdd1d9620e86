/*
 * Converts pick receipt documents both ways between the API bean (a header plus the flat child
 * tables RequiredItems, PickedItems and BinAllocations) and a nested model tree. ToModel nests
 * rows by line-number links: a picked row sits under the required row whose U_LineNum equals its
 * U_ReqItmLn, and a bin allocation sits under the picked row whose U_LineNum equals its
 * U_SnAndBnLine. Update patches an existing bean: it deletes child rows the model no longer lists,
 * edits rows matched by U_LineNum and appends rows whose U_LineNum is 0. FillNew and
 * FillNewExtended append every model row to a bean being created, and can clear the rows already
 * there first. All three writers skip a null string or an empty nullable in the model, so the bean
 * keeps its current value for that field.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickReceipt
{
/// <summary>
/// Each child table on the bean is used two ways: as the set of rows and as a cursor. Writes
/// through udo.RequiredItems, udo.PickedItems or udo.BinAllocations land on whichever row
/// SetCurrentLine last selected. Each write below therefore depends on the cursor being placed
/// first.
/// </summary>
public class PickReceiptSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt, CylaLia.ProcessForce.API.Documents.PickReceipt.IPickReceipt>
    {
        /// <summary>
        /// Builds a new model by reading the bean. At every level, only rows for which IsRowFilled
        /// returns true are copied, so blank rows never reach the model. Every child list is
        /// created even when no rows qualify, so callers get empty lists rather than null.
        /// </summary>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt ToModel(IPickReceipt udo)
        {
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt model;
            model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt();
            model.DocEntry = udo.DocEntry;
            model.DocNum = udo.DocNum;
            model.Period = udo.Period;
            model.Instance = udo.Instance;
            model.Series = udo.Series;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.Status = udo.Status;
            model.U_Date = udo.U_Date;
            model.U_Remarks = udo.U_Remarks;
            model.U_Employee = udo.U_Employee;
            model.U_Ref2 = udo.U_Ref2;
            // An explicit cast between two enum types goes by underlying numeric value. The API
            // PickStatus and the model PickStatus must therefore keep the same numbers for the
            // same members, or the model shows a different status.
            model.U_Status = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PickStatus?)udo.U_Status;
            // The header's user-defined fields go through the shared helper once the fixed fields
            // are copied. Each child level below makes the same call for its own row and model
            // entry.
            this.UDFsToModel(udo, model);
            model.RequiredItems = new List<PickReceiptRequiredItems>();
            // The filled RequiredItems rows are materialised into a list before ForEach, and each
            // one becomes one model entry in table order.
            udo.RequiredItems.Where((udoRequiredItems) => (udoRequiredItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRequiredItems =>
            {
                CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceiptRequiredItems requiredItems;
                requiredItems = new PickReceiptRequiredItems();
                // The entry is added to the parent list before its fields are set. Because it is a
                // reference, the assignments that follow still show in the list.
                model.RequiredItems.Add(requiredItems);
                requiredItems.U_DocType = udoRequiredItems.U_DocType;
                requiredItems.U_BPCode = udoRequiredItems.U_BPCode;
                requiredItems.U_ItemCode = udoRequiredItems.U_ItemCode;
                requiredItems.U_PlannedQty = udoRequiredItems.U_PlannedQty;
                requiredItems.U_ReceiptedQty = udoRequiredItems.U_ReceiptedQty;
                requiredItems.U_PickedQty = udoRequiredItems.U_PickedQty;
                requiredItems.U_SrcWhsCode = udoRequiredItems.U_SrcWhsCode;
                requiredItems.U_DstWhsCode = udoRequiredItems.U_DstWhsCode;
                requiredItems.U_OcrCode = udoRequiredItems.U_OcrCode;
                requiredItems.U_OcrCode2 = udoRequiredItems.U_OcrCode2;
                requiredItems.U_OcrCode3 = udoRequiredItems.U_OcrCode3;
                requiredItems.U_OcrCode4 = udoRequiredItems.U_OcrCode4;
                requiredItems.U_OcrCode5 = udoRequiredItems.U_OcrCode5;
                requiredItems.U_Project = udoRequiredItems.U_Project;
                requiredItems.U_AccCode = udoRequiredItems.U_AccCode;
                requiredItems.U_BaseType = udoRequiredItems.U_BaseType;
                requiredItems.U_BaseEntry = udoRequiredItems.U_BaseEntry;
                requiredItems.U_BaseLineNo = udoRequiredItems.U_BaseLineNo;
                requiredItems.U_BaseRef = udoRequiredItems.U_BaseRef;
                requiredItems.U_RefLine = udoRequiredItems.U_RefLine;
                requiredItems.U_RevisionCode = udoRequiredItems.U_RevisionCode;
                requiredItems.U_Price = udoRequiredItems.U_Price;
                requiredItems.U_Classification = udoRequiredItems.U_Classification;
                // Same numeric-value cast as the header status, here for YesNoType.
                requiredItems.U_HandAssigned = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udoRequiredItems.U_HandAssigned;
                requiredItems.U_OprCode = udoRequiredItems.U_OprCode;
                requiredItems.U_SuppRef = udoRequiredItems.U_SuppRef;
                // U_LineNum is carried into the model so Update can match this entry back to its
                // bean row. An entry sent back with 0 here is appended as a new row instead.
                requiredItems.U_LineNum = udoRequiredItems.U_LineNum;
                this.UDFsToModel(udoRequiredItems, requiredItems);
                // The list is created before the filter runs, so a required row with no picked
                // rows still gets an empty list.
                requiredItems.PickedItems = new List<PickReceiptPickedItems>();
                udo.PickedItems.Where((udoPickedItems) => udoRequiredItems.U_LineNum == udoPickedItems.U_ReqItmLn && (udoPickedItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoPickedItems =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceiptPickedItems pickedItems;
                    pickedItems = new PickReceiptPickedItems();
                    requiredItems.PickedItems.Add(pickedItems);
                    pickedItems.U_ItemCode = udoPickedItems.U_ItemCode;
                    pickedItems.U_LicPlateItemCode = udoPickedItems.U_LicPlateItemCode;
                    pickedItems.U_Revision = udoPickedItems.U_Revision;
                    pickedItems.U_Receipted = udoPickedItems.U_Receipted;
                    pickedItems.U_SnSysNumber = udoPickedItems.U_SnSysNumber;
                    pickedItems.U_SnDistNumber = udoPickedItems.U_SnDistNumber;
                    pickedItems.U_SnMnfNumber = udoPickedItems.U_SnMnfNumber;
                    pickedItems.U_SnLotNumber = udoPickedItems.U_SnLotNumber;
                    pickedItems.U_LplCode = udoPickedItems.U_LplCode;
                    pickedItems.U_LplsPath = udoPickedItems.U_LplsPath;
                    pickedItems.U_BnDistNumber = udoPickedItems.U_BnDistNumber;
                    pickedItems.U_Quantity = udoPickedItems.U_Quantity;
                    pickedItems.U_BnMnfSerial = udoPickedItems.U_BnMnfSerial;
                    pickedItems.U_BnLotNumber = udoPickedItems.U_BnLotNumber;
                    pickedItems.U_BnInDate = udoPickedItems.U_BnInDate;
                    pickedItems.U_BnMnfDate = udoPickedItems.U_BnMnfDate;
                    pickedItems.U_BnExpDate = udoPickedItems.U_BnExpDate;
                    pickedItems.U_BnExpTime = udoPickedItems.U_BnExpTime;
                    pickedItems.U_BnWExpDate = udoPickedItems.U_BnWExpDate;
                    pickedItems.U_BnConsDate = udoPickedItems.U_BnConsDate;
                    pickedItems.U_BnWConsDate = udoPickedItems.U_BnWConsDate;
                    pickedItems.U_BnInspDate = udoPickedItems.U_BnInspDate;
                    pickedItems.U_BnLInspDate = udoPickedItems.U_BnLInspDate;
                    pickedItems.U_BnNInspDate = udoPickedItems.U_BnNInspDate;
                    // BatchStatus and QCStatus also use numeric-value casts, so the API enums and
                    // the model enums must keep matching values.
                    pickedItems.U_BnStatus = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BatchStatus?)udoPickedItems.U_BnStatus;
                    pickedItems.U_BnQCStatus = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCStatus?)udoPickedItems.U_BnQCStatus;
                    pickedItems.U_BnNotes = udoPickedItems.U_BnNotes;
                    pickedItems.U_SupNumber = udoPickedItems.U_SupNumber;
                    pickedItems.U_Remarks = udoPickedItems.U_Remarks;
                    pickedItems.U_BestBefDate = udoPickedItems.U_BestBefDate;
                    pickedItems.U_Origin = udoPickedItems.U_Origin;
                    pickedItems.U_Location = udoPickedItems.U_Location;
                    // This number is the key Update uses to match the row, and the value that bin
                    // allocations point to through U_SnAndBnLine.
                    pickedItems.U_LineNum = udoPickedItems.U_LineNum;
                    this.UDFsToModel(udoPickedItems, pickedItems);
                    // Created up front, so a picked row without allocations gets an empty list.
                    pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                    // The same nesting one level down: a filled bin allocation row is attached
                    // when its U_SnAndBnLine equals this picked row's U_LineNum. The
                    // BinAllocations table is rescanned in full for each picked row.
                    udo.BinAllocations.Where((udoBinAllocations) => udoPickedItems.U_LineNum == udoBinAllocations.U_SnAndBnLine && (udoBinAllocations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoBinAllocations =>
                    {
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceiptBinAllocations binAllocations;
                        binAllocations = new PickReceiptBinAllocations();
                        pickedItems.BinAllocations.Add(binAllocations);
                        binAllocations.U_BinAbsEntry = udoBinAllocations.U_BinAbsEntry;
                        binAllocations.U_Quantity = udoBinAllocations.U_Quantity;
                        binAllocations.U_LineNum = udoBinAllocations.U_LineNum;
                        this.UDFsToModel(udoBinAllocations, binAllocations);
                    });
                });
            });
            // The model is fully populated here. Later model entries reflect only filled rows, in
            // table order within each parent.
            return model;
        }

        /// <summary>
        /// Merges the model into an existing bean. Fields follow patch rules: null or empty values
        /// keep what the bean has. Child tables follow replace rules per level: rows absent from
        /// the model list or unfilled are deleted, rows with a nonzero U_LineNum are edited in
        /// place, and rows with U_LineNum 0 are appended. U_ReceiptedQty, U_OprCode and U_LineNum
        /// are never written here.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PickReceipt.IPickReceipt Update(IPickReceipt udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt model)
        {
            // Series is the only system header field written back. DocEntry, DocNum, Period and
            // the other system fields read by ToModel are left as the bean has them.
            if (model.Series.HasValue) udo.Series = model.Series.Value;
            if (model.U_Date.HasValue) udo.U_Date = model.U_Date.Value;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Employee.HasValue) udo.U_Employee = model.U_Employee.Value;
            if (model.U_Ref2 != null) udo.U_Ref2 = model.U_Ref2;
            // Converts back by numeric value, the reverse of the cast in ToModel.
            if (model.U_Status.HasValue) udo.U_Status = (CylaLia.ProcessForce.API.Enumerators.PickStatus)model.U_Status.Value;
            // Header user-defined fields are merged before any child table is touched.
            this.UDFsToUdo(udo, model, true);
            // A null list becomes an empty one. The deletion pass below then matches no model row
            // and removes every existing required row, so omitting the list clears the table
            // rather than leaving it alone.
            if (model.RequiredItems == null) model.RequiredItems = new List<PickReceiptRequiredItems>();
            // Rows are inspected through the master bean's Childs collection and cast to the row
            // interface. The same reference is reused below to look rows up by U_LineNum.
            var requiredItemsMasterBean = (udo.RequiredItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            requiredItemsMasterBean.Where((IUDOChildBean childBean) => !model.RequiredItems.Any(requiredItems => (childBean as IPickReceiptRequiredItems).U_LineNum == requiredItems.U_LineNum) || !((childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i =>
            {
                udo.RequiredItems.DelRowAtPos(i);
            });
            // Model entries are processed in list order. New rows are appended in that order after
            // the rows that remain.
            model.RequiredItems.ForEach(requiredItems =>
            {
                IPickReceiptRequiredItems requiredItemsItem = null;
                // A U_LineNum of 0 marks an entry the bean has not seen; any other value must
                // already exist as a row.
                if (requiredItems.U_LineNum == 0)
                {
                    // Moves the cursor to the last row, reuses that row if it is unfilled, and
                    // otherwise adds a row and moves onto it. Example: with three filled rows, Add
                    // makes four and the cursor goes to position 3; if the last row is blank,
                    // nothing is added. The cursor itself then becomes the target, so the writes
                    // below land on that row.
                    udo.RequiredItems.SetCurrentLine(udo.RequiredItems.Count - 1);
                    if ((udo.RequiredItems as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RequiredItems.Add();
                        udo.RequiredItems.SetCurrentLine(udo.RequiredItems.Count - 1);
                    }
                    requiredItemsItem = udo.RequiredItems;
                }
                else
                {
                    // Existing rows are found by U_LineNum among all children. If none matches,
                    // NotFoundException names the field and the value. Nothing in this method
                    // undoes the fields and rows already changed on the bean before that point.
                    requiredItemsItem = requiredItemsMasterBean.FirstOrDefault(childBean => (childBean as IPickReceiptRequiredItems).U_LineNum == requiredItems.U_LineNum) as IPickReceiptRequiredItems;
                    if (requiredItemsItem == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PickReceipt.IPickReceiptRequiredItems.U_LineNum", $"{requiredItems.U_LineNum}");
                }
                // From here on, each field is written only when the model supplies it. A string
                // can be emptied only by sending an empty string, and a nullable number or date
                // cannot be cleared at all through this path.
                if (requiredItems.U_DocType != null) requiredItemsItem.U_DocType = requiredItems.U_DocType;
                if (requiredItems.U_BPCode != null) requiredItemsItem.U_BPCode = requiredItems.U_BPCode;
                if (requiredItems.U_ItemCode != null) requiredItemsItem.U_ItemCode = requiredItems.U_ItemCode;
                if (requiredItems.U_PlannedQty.HasValue) requiredItemsItem.U_PlannedQty = requiredItems.U_PlannedQty.Value;
                if (requiredItems.U_PickedQty.HasValue) requiredItemsItem.U_PickedQty = requiredItems.U_PickedQty.Value;
                if (requiredItems.U_SrcWhsCode != null) requiredItemsItem.U_SrcWhsCode = requiredItems.U_SrcWhsCode;
                if (requiredItems.U_DstWhsCode != null) requiredItemsItem.U_DstWhsCode = requiredItems.U_DstWhsCode;
                if (requiredItems.U_OcrCode != null) requiredItemsItem.U_OcrCode = requiredItems.U_OcrCode;
                if (requiredItems.U_OcrCode2 != null) requiredItemsItem.U_OcrCode2 = requiredItems.U_OcrCode2;
                if (requiredItems.U_OcrCode3 != null) requiredItemsItem.U_OcrCode3 = requiredItems.U_OcrCode3;
                if (requiredItems.U_OcrCode4 != null) requiredItemsItem.U_OcrCode4 = requiredItems.U_OcrCode4;
                if (requiredItems.U_OcrCode5 != null) requiredItemsItem.U_OcrCode5 = requiredItems.U_OcrCode5;
                if (requiredItems.U_Project != null) requiredItemsItem.U_Project = requiredItems.U_Project;
                if (requiredItems.U_AccCode != null) requiredItemsItem.U_AccCode = requiredItems.U_AccCode;
                if (requiredItems.U_BaseType != null) requiredItemsItem.U_BaseType = requiredItems.U_BaseType;
                if (requiredItems.U_BaseEntry.HasValue) requiredItemsItem.U_BaseEntry = requiredItems.U_BaseEntry.Value;
                if (requiredItems.U_BaseLineNo.HasValue) requiredItemsItem.U_BaseLineNo = requiredItems.U_BaseLineNo.Value;
                if (requiredItems.U_BaseRef != null) requiredItemsItem.U_BaseRef = requiredItems.U_BaseRef;
                if (requiredItems.U_RefLine.HasValue) requiredItemsItem.U_RefLine = requiredItems.U_RefLine.Value;
                if (requiredItems.U_RevisionCode != null) requiredItemsItem.U_RevisionCode = requiredItems.U_RevisionCode;
                if (requiredItems.U_Price.HasValue) requiredItemsItem.U_Price = requiredItems.U_Price.Value;
                if (requiredItems.U_Classification != null) requiredItemsItem.U_Classification = requiredItems.U_Classification;
                // YesNoType is cast back by numeric value, mirroring ToModel.
                if (requiredItems.U_HandAssigned.HasValue) requiredItemsItem.U_HandAssigned = (CylaLia.ProcessForce.API.Enumerators.YesNoType)requiredItems.U_HandAssigned.Value;
                if (requiredItems.U_SuppRef != null) requiredItemsItem.U_SuppRef = requiredItems.U_SuppRef;
                // The row's user-defined fields are merged with the same helper, targeting
                // whichever row the lookup or the cursor chose.
                this.UDFsToUdo(requiredItemsItem, requiredItems, true);
                // As at header level, a null PickedItems list causes every picked row tied to this
                // required row to be deleted.
                if (requiredItems.PickedItems == null) requiredItems.PickedItems = new List<PickReceiptPickedItems>();
                // PickedItems is one table shared by all required rows, so the deletion below must
                // filter by parent link.
                var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Deletion is limited to picked rows whose U_ReqItmLn equals the target required
                // row's U_LineNum, so picked rows of other required rows are untouched. Within
                // that scope, the same not-listed-or-unfilled rule and highest-first order apply.
                pickedItemsMasterBean.Where(childBean => (childBean as IPickReceiptPickedItems).U_ReqItmLn == requiredItemsItem.U_LineNum && (!requiredItems.PickedItems.Any(pickedItems => (childBean as IPickReceiptPickedItems).U_LineNum == pickedItems.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i =>
                {
                    udo.PickedItems.DelRowAtPos(i);
                });
                requiredItems.PickedItems.ForEach(pickedItems =>
                {
                    IPickReceiptPickedItems pickedItemsItem = null;
                    // The same 0-means-new rule applies. The PickedItems cursor moves
                    // independently of the RequiredItems cursor, so appending here does not
                    // disturb the required row being edited.
                    if (pickedItems.U_LineNum == 0)
                    {
                        udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                        if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.PickedItems.Add();
                            udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                        }
                        pickedItemsItem = udo.PickedItems;
                    }
                    else
                    {
                        // The lookup spans the whole picked table, not only this required row's
                        // children. Because the next line rewrites U_ReqItmLn, a matched row ends
                        // up under this required row whatever it was under before.
                        pickedItemsItem = pickedItemsMasterBean.FirstOrDefault(childBean => (childBean as IPickReceiptPickedItems).U_LineNum == pickedItems.U_LineNum) as IPickReceiptPickedItems;
                        if (pickedItemsItem == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PickReceipt.IPickReceiptPickedItems.U_LineNum", $"{pickedItems.U_LineNum}");
                    }
                    // The parent link is rewritten for both new and existing rows, taking the bean
                    // row's own U_LineNum rather than anything from the model. This is what ties
                    // an appended row to its required row.
                    pickedItemsItem.U_ReqItmLn = requiredItemsItem.U_LineNum;
                    if (pickedItems.U_ItemCode != null) pickedItemsItem.U_ItemCode = pickedItems.U_ItemCode;
                    if (pickedItems.U_LicPlateItemCode.HasValue) pickedItemsItem.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
                    if (pickedItems.U_Revision != null) pickedItemsItem.U_Revision = pickedItems.U_Revision;
                    if (pickedItems.U_Receipted != null) pickedItemsItem.U_Receipted = pickedItems.U_Receipted;
                    if (pickedItems.U_SnSysNumber.HasValue) pickedItemsItem.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
                    if (pickedItems.U_SnDistNumber != null) pickedItemsItem.U_SnDistNumber = pickedItems.U_SnDistNumber;
                    if (pickedItems.U_SnMnfNumber != null) pickedItemsItem.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                    if (pickedItems.U_SnLotNumber != null) pickedItemsItem.U_SnLotNumber = pickedItems.U_SnLotNumber;
                    if (pickedItems.U_LplCode != null) pickedItemsItem.U_LplCode = pickedItems.U_LplCode;
                    if (pickedItems.U_LplsPath != null) pickedItemsItem.U_LplsPath = pickedItems.U_LplsPath;
                    if (pickedItems.U_BnDistNumber != null) pickedItemsItem.U_BnDistNumber = pickedItems.U_BnDistNumber;
                    if (pickedItems.U_Quantity.HasValue) pickedItemsItem.U_Quantity = pickedItems.U_Quantity.Value;
                    if (pickedItems.U_BnMnfSerial != null) pickedItemsItem.U_BnMnfSerial = pickedItems.U_BnMnfSerial;
                    if (pickedItems.U_BnLotNumber != null) pickedItemsItem.U_BnLotNumber = pickedItems.U_BnLotNumber;
                    if (pickedItems.U_BnInDate.HasValue) pickedItemsItem.U_BnInDate = pickedItems.U_BnInDate.Value;
                    if (pickedItems.U_BnMnfDate.HasValue) pickedItemsItem.U_BnMnfDate = pickedItems.U_BnMnfDate.Value;
                    if (pickedItems.U_BnExpDate.HasValue) pickedItemsItem.U_BnExpDate = pickedItems.U_BnExpDate.Value;
                    if (pickedItems.U_BnExpTime.HasValue) pickedItemsItem.U_BnExpTime = pickedItems.U_BnExpTime.Value;
                    if (pickedItems.U_BnWExpDate.HasValue) pickedItemsItem.U_BnWExpDate = pickedItems.U_BnWExpDate.Value;
                    if (pickedItems.U_BnConsDate.HasValue) pickedItemsItem.U_BnConsDate = pickedItems.U_BnConsDate.Value;
                    if (pickedItems.U_BnWConsDate.HasValue) pickedItemsItem.U_BnWConsDate = pickedItems.U_BnWConsDate.Value;
                    if (pickedItems.U_BnInspDate.HasValue) pickedItemsItem.U_BnInspDate = pickedItems.U_BnInspDate.Value;
                    if (pickedItems.U_BnLInspDate.HasValue) pickedItemsItem.U_BnLInspDate = pickedItems.U_BnLInspDate.Value;
                    if (pickedItems.U_BnNInspDate.HasValue) pickedItemsItem.U_BnNInspDate = pickedItems.U_BnNInspDate.Value;
                    // Both batch enums are cast back by numeric value into the API types.
                    if (pickedItems.U_BnStatus.HasValue) pickedItemsItem.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)pickedItems.U_BnStatus.Value;
                    if (pickedItems.U_BnQCStatus.HasValue) pickedItemsItem.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)pickedItems.U_BnQCStatus.Value;
                    if (pickedItems.U_BnNotes != null) pickedItemsItem.U_BnNotes = pickedItems.U_BnNotes;
                    if (pickedItems.U_SupNumber != null) pickedItemsItem.U_SupNumber = pickedItems.U_SupNumber;
                    if (pickedItems.U_Remarks != null) pickedItemsItem.U_Remarks = pickedItems.U_Remarks;
                    if (pickedItems.U_BestBefDate.HasValue) pickedItemsItem.U_BestBefDate = pickedItems.U_BestBefDate.Value;
                    if (pickedItems.U_Origin != null) pickedItemsItem.U_Origin = pickedItems.U_Origin;
                    if (pickedItems.U_Location != null) pickedItemsItem.U_Location = pickedItems.U_Location;
                    this.UDFsToUdo(pickedItemsItem, pickedItems, true);
                    // A null allocation list leads to every allocation tied to this picked row
                    // being deleted.
                    if (pickedItems.BinAllocations == null) pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                    var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // Deletion is limited to allocations whose U_SnAndBnLine equals the target
                    // picked row's U_LineNum, using the same not-listed-or-unfilled rule and
                    // highest-first order as the levels above.
                    binAllocationsMasterBean.Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == pickedItemsItem.U_LineNum && (!pickedItems.BinAllocations.Any(binAllocations => (childBean as IPickReceiptBinAllocations).U_LineNum == binAllocations.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i =>
                    {
                        udo.BinAllocations.DelRowAtPos(i);
                    });
                    pickedItems.BinAllocations.ForEach(binAllocations =>
                    {
                        IPickReceiptBinAllocations binAllocationsItem = null;
                        // New allocations reuse a blank last row or add one, exactly as for the
                        // other tables.
                        if (binAllocations.U_LineNum == 0)
                        {
                            udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                            if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.BinAllocations.Add();
                                udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                            }
                            binAllocationsItem = udo.BinAllocations;
                        }
                        else
                        {
                            // Allocations are also found across the whole table. An unknown
                            // nonzero line number throws NotFoundException.
                            binAllocationsItem = binAllocationsMasterBean.FirstOrDefault(childBean => (childBean as IPickReceiptBinAllocations).U_LineNum == binAllocations.U_LineNum) as IPickReceiptBinAllocations;
                            if (binAllocationsItem == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PickReceipt.IPickReceiptBinAllocations.U_LineNum", $"{binAllocations.U_LineNum}");
                        }
                        // Rewrites the link to the current picked row, whichever row was matched.
                        binAllocationsItem.U_SnAndBnLine = pickedItemsItem.U_LineNum;
                        if (binAllocations.U_BinAbsEntry.HasValue) binAllocationsItem.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                        if (binAllocations.U_Quantity.HasValue) binAllocationsItem.U_Quantity = binAllocations.U_Quantity.Value;
                        this.UDFsToUdo(binAllocationsItem, binAllocations, true);
                    });
                });
            });
            // Returns the same bean instance it was given, now modified. The model may also have
            // changed, since null child lists were replaced by empty ones.
            return udo;
        }

        /// <summary>
        /// Fills a bean being created. Unlike Update, there is no U_LineNum matching and no
        /// NotFoundException: every model entry is appended as a new row. WithDefauls at each level
        /// decides whether rows already in the bean are kept or cleared first.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PickReceipt.IPickReceipt FillNew(IPickReceipt udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt model)
        {
            if (model.Series.HasValue) udo.Series = model.Series.Value;
            if (model.U_Date.HasValue) udo.U_Date = model.U_Date.Value;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Employee.HasValue) udo.U_Employee = model.U_Employee.Value;
            if (model.U_Ref2 != null) udo.U_Ref2 = model.U_Ref2;
            if (model.U_Status.HasValue) udo.U_Status = (CylaLia.ProcessForce.API.Enumerators.PickStatus)model.U_Status.Value;
            this.UDFsToUdo(udo, model, true);
            // A null list only means no required rows are added. Whether existing rows survive
            // depends on WithDefauls alone.
            if (model.RequiredItems == null) model.RequiredItems = new List<PickReceiptRequiredItems>();
            var requiredItemsMasterBean = (udo.RequiredItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must hold a value here and at every child level, because .Value on a
            // null nullable throws InvalidOperationException. When it is false, every existing
            // required row is deleted, highest position first. When it is true, existing rows stay
            // and model rows follow them.
            if (!model.WithDefauls.Value)
            {
                requiredItemsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.RequiredItems.DelRowAtPos(i));
            }
            model.RequiredItems.ForEach(requiredItems =>
            {
                // This is the same append-or-reuse step as in Update. A blank last row already in
                // the bean takes the first model entry instead of a new row being added.
                udo.RequiredItems.SetCurrentLine(udo.RequiredItems.Count - 1);
                if ((udo.RequiredItems as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RequiredItems.Add();
                    udo.RequiredItems.SetCurrentLine(udo.RequiredItems.Count - 1);
                }
                // Every write in this block goes through the RequiredItems cursor. The cursor is
                // not moved again until the next model entry, so all fields and the child links
                // below refer to this row.
                if (requiredItems.U_DocType != null) udo.RequiredItems.U_DocType = requiredItems.U_DocType;
                if (requiredItems.U_BPCode != null) udo.RequiredItems.U_BPCode = requiredItems.U_BPCode;
                if (requiredItems.U_ItemCode != null) udo.RequiredItems.U_ItemCode = requiredItems.U_ItemCode;
                if (requiredItems.U_PlannedQty.HasValue) udo.RequiredItems.U_PlannedQty = requiredItems.U_PlannedQty.Value;
                if (requiredItems.U_PickedQty.HasValue) udo.RequiredItems.U_PickedQty = requiredItems.U_PickedQty.Value;
                if (requiredItems.U_SrcWhsCode != null) udo.RequiredItems.U_SrcWhsCode = requiredItems.U_SrcWhsCode;
                if (requiredItems.U_DstWhsCode != null) udo.RequiredItems.U_DstWhsCode = requiredItems.U_DstWhsCode;
                if (requiredItems.U_OcrCode != null) udo.RequiredItems.U_OcrCode = requiredItems.U_OcrCode;
                if (requiredItems.U_OcrCode2 != null) udo.RequiredItems.U_OcrCode2 = requiredItems.U_OcrCode2;
                if (requiredItems.U_OcrCode3 != null) udo.RequiredItems.U_OcrCode3 = requiredItems.U_OcrCode3;
                if (requiredItems.U_OcrCode4 != null) udo.RequiredItems.U_OcrCode4 = requiredItems.U_OcrCode4;
                if (requiredItems.U_OcrCode5 != null) udo.RequiredItems.U_OcrCode5 = requiredItems.U_OcrCode5;
                if (requiredItems.U_Project != null) udo.RequiredItems.U_Project = requiredItems.U_Project;
                if (requiredItems.U_AccCode != null) udo.RequiredItems.U_AccCode = requiredItems.U_AccCode;
                if (requiredItems.U_BaseType != null) udo.RequiredItems.U_BaseType = requiredItems.U_BaseType;
                if (requiredItems.U_BaseEntry.HasValue) udo.RequiredItems.U_BaseEntry = requiredItems.U_BaseEntry.Value;
                if (requiredItems.U_BaseLineNo.HasValue) udo.RequiredItems.U_BaseLineNo = requiredItems.U_BaseLineNo.Value;
                if (requiredItems.U_BaseRef != null) udo.RequiredItems.U_BaseRef = requiredItems.U_BaseRef;
                if (requiredItems.U_RefLine.HasValue) udo.RequiredItems.U_RefLine = requiredItems.U_RefLine.Value;
                if (requiredItems.U_RevisionCode != null) udo.RequiredItems.U_RevisionCode = requiredItems.U_RevisionCode;
                if (requiredItems.U_Price.HasValue) udo.RequiredItems.U_Price = requiredItems.U_Price.Value;
                if (requiredItems.U_Classification != null) udo.RequiredItems.U_Classification = requiredItems.U_Classification;
                if (requiredItems.U_HandAssigned.HasValue) udo.RequiredItems.U_HandAssigned = (CylaLia.ProcessForce.API.Enumerators.YesNoType)requiredItems.U_HandAssigned.Value;
                if (requiredItems.U_SuppRef != null) udo.RequiredItems.U_SuppRef = requiredItems.U_SuppRef;
                // The user-defined fields are written onto the current cursor row.
                this.UDFsToUdo(udo.RequiredItems, requiredItems, true);
                if (requiredItems.PickedItems == null) requiredItems.PickedItems = new List<PickReceiptPickedItems>();
                var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Clearing at the picked level only removes rows whose U_ReqItmLn equals the line
                // number on the current required cursor row. This method never writes U_LineNum,
                // so the match uses whatever value that bean row already holds.
                if (!requiredItems.WithDefauls.Value)
                {
                    pickedItemsMasterBean.Where(childBean => (childBean as IPickReceiptPickedItems).U_ReqItmLn == udo.RequiredItems.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.PickedItems.DelRowAtPos(i));
                }
                requiredItems.PickedItems.ForEach(pickedItems =>
                {
                    // The picked cursor is positioned independently; the required cursor stays on
                    // its row while this loop runs.
                    udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                    if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.PickedItems.Add();
                        udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                    }
                    // Links the picked row to its parent by reading U_LineNum off the current
                    // RequiredItems row. This relies on that cursor staying put during the loop.
                    udo.PickedItems.U_ReqItmLn = udo.RequiredItems.U_LineNum;
                    if (pickedItems.U_ItemCode != null) udo.PickedItems.U_ItemCode = pickedItems.U_ItemCode;
                    if (pickedItems.U_LicPlateItemCode.HasValue) udo.PickedItems.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
                    if (pickedItems.U_Revision != null) udo.PickedItems.U_Revision = pickedItems.U_Revision;
                    if (pickedItems.U_Receipted != null) udo.PickedItems.U_Receipted = pickedItems.U_Receipted;
                    if (pickedItems.U_SnSysNumber.HasValue) udo.PickedItems.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
                    if (pickedItems.U_SnDistNumber != null) udo.PickedItems.U_SnDistNumber = pickedItems.U_SnDistNumber;
                    if (pickedItems.U_SnMnfNumber != null) udo.PickedItems.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                    if (pickedItems.U_SnLotNumber != null) udo.PickedItems.U_SnLotNumber = pickedItems.U_SnLotNumber;
                    if (pickedItems.U_LplCode != null) udo.PickedItems.U_LplCode = pickedItems.U_LplCode;
                    if (pickedItems.U_LplsPath != null) udo.PickedItems.U_LplsPath = pickedItems.U_LplsPath;
                    if (pickedItems.U_BnDistNumber != null) udo.PickedItems.U_BnDistNumber = pickedItems.U_BnDistNumber;
                    if (pickedItems.U_Quantity.HasValue) udo.PickedItems.U_Quantity = pickedItems.U_Quantity.Value;
                    if (pickedItems.U_BnMnfSerial != null) udo.PickedItems.U_BnMnfSerial = pickedItems.U_BnMnfSerial;
                    if (pickedItems.U_BnLotNumber != null) udo.PickedItems.U_BnLotNumber = pickedItems.U_BnLotNumber;
                    if (pickedItems.U_BnInDate.HasValue) udo.PickedItems.U_BnInDate = pickedItems.U_BnInDate.Value;
                    if (pickedItems.U_BnMnfDate.HasValue) udo.PickedItems.U_BnMnfDate = pickedItems.U_BnMnfDate.Value;
                    if (pickedItems.U_BnExpDate.HasValue) udo.PickedItems.U_BnExpDate = pickedItems.U_BnExpDate.Value;
                    if (pickedItems.U_BnExpTime.HasValue) udo.PickedItems.U_BnExpTime = pickedItems.U_BnExpTime.Value;
                    if (pickedItems.U_BnWExpDate.HasValue) udo.PickedItems.U_BnWExpDate = pickedItems.U_BnWExpDate.Value;
                    if (pickedItems.U_BnConsDate.HasValue) udo.PickedItems.U_BnConsDate = pickedItems.U_BnConsDate.Value;
                    if (pickedItems.U_BnWConsDate.HasValue) udo.PickedItems.U_BnWConsDate = pickedItems.U_BnWConsDate.Value;
                    if (pickedItems.U_BnInspDate.HasValue) udo.PickedItems.U_BnInspDate = pickedItems.U_BnInspDate.Value;
                    if (pickedItems.U_BnLInspDate.HasValue) udo.PickedItems.U_BnLInspDate = pickedItems.U_BnLInspDate.Value;
                    if (pickedItems.U_BnNInspDate.HasValue) udo.PickedItems.U_BnNInspDate = pickedItems.U_BnNInspDate.Value;
                    if (pickedItems.U_BnStatus.HasValue) udo.PickedItems.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)pickedItems.U_BnStatus.Value;
                    if (pickedItems.U_BnQCStatus.HasValue) udo.PickedItems.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)pickedItems.U_BnQCStatus.Value;
                    if (pickedItems.U_BnNotes != null) udo.PickedItems.U_BnNotes = pickedItems.U_BnNotes;
                    if (pickedItems.U_SupNumber != null) udo.PickedItems.U_SupNumber = pickedItems.U_SupNumber;
                    if (pickedItems.U_Remarks != null) udo.PickedItems.U_Remarks = pickedItems.U_Remarks;
                    if (pickedItems.U_BestBefDate.HasValue) udo.PickedItems.U_BestBefDate = pickedItems.U_BestBefDate.Value;
                    if (pickedItems.U_Origin != null) udo.PickedItems.U_Origin = pickedItems.U_Origin;
                    if (pickedItems.U_Location != null) udo.PickedItems.U_Location = pickedItems.U_Location;
                    this.UDFsToUdo(udo.PickedItems, pickedItems, true);
                    // A null list adds no allocations, but clearing still follows the WithDefauls
                    // flag.
                    if (pickedItems.BinAllocations == null) pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                    var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                    if (!pickedItems.WithDefauls.Value)
                    {
                        // Clears only the allocations whose U_SnAndBnLine equals the current
                        // picked cursor row's U_LineNum, highest position first.
                        binAllocationsMasterBean.Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == udo.PickedItems.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.BinAllocations.DelRowAtPos(i));
                    }
                    pickedItems.BinAllocations.ForEach(binAllocations =>
                    {
                        // This is the same append-or-reuse step for allocations.
                        udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                        if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.BinAllocations.Add();
                            udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                        }
                        // Ties the allocation to the current picked row through that row's line
                        // number.
                        udo.BinAllocations.U_SnAndBnLine = udo.PickedItems.U_LineNum;
                        if (binAllocations.U_BinAbsEntry.HasValue) udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                        if (binAllocations.U_Quantity.HasValue) udo.BinAllocations.U_Quantity = binAllocations.U_Quantity.Value;
                        this.UDFsToUdo(udo.BinAllocations, binAllocations, true);
                    });
                });
            });
            // Returns the same bean instance, which now holds the appended rows.
            return udo;
        }

        /// <summary>
        /// Variant of FillNew that also sets fields the typed writers leave alone. These are the
        /// system header fields, each row's U_LineNum, and U_ReceiptedQty and U_OprCode on required
        /// rows, all through the bean's string indexer. These indexer writes have no null checks,
        /// so whatever the model holds, null included, is passed on.
        /// </summary>
        protected override IPickReceipt FillNewExtended(IPickReceipt udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt model)
        {
            // The indexer keys are field names as strings, so a wrong key is not caught at compile
            // time. These system fields are written before Series and the user fields.
            udo["DocEntry"] = model.DocEntry;
            udo["DocNum"] = model.DocNum;
            udo["Period"] = model.Period;
            udo["Instance"] = model.Instance;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;
            if (model.Series.HasValue) udo.Series = model.Series.Value;
            if (model.U_Date.HasValue) udo.U_Date = model.U_Date.Value;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Employee.HasValue) udo.U_Employee = model.U_Employee.Value;
            if (model.U_Ref2 != null) udo.U_Ref2 = model.U_Ref2;
            if (model.U_Status.HasValue) udo.U_Status = (CylaLia.ProcessForce.API.Enumerators.PickStatus)model.U_Status.Value;
            this.UDFsToUdo(udo, model, true);
            // Required rows are cleared or kept according to WithDefauls, exactly as in FillNew.
            if (model.RequiredItems == null) model.RequiredItems = new List<PickReceiptRequiredItems>();
            var requiredItemsMasterBean = (udo.RequiredItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                requiredItemsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.RequiredItems.DelRowAtPos(i));
            }
            model.RequiredItems.ForEach(requiredItems =>
            {
                // Places the cursor with the same reuse-or-add rule before any field is written.
                udo.RequiredItems.SetCurrentLine(udo.RequiredItems.Count - 1);
                if ((udo.RequiredItems as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RequiredItems.Add();
                    udo.RequiredItems.SetCurrentLine(udo.RequiredItems.Count - 1);
                }
                // Only this method writes U_ReceiptedQty and U_OprCode onto required rows. Update
                // and FillNew leave them alone.
                udo.RequiredItems["U_ReceiptedQty"] = requiredItems.U_ReceiptedQty;
                udo.RequiredItems["U_OprCode"] = requiredItems.U_OprCode;
                // Writing the model's U_LineNum before anything reads it means the picked clearing
                // and the U_ReqItmLn link below use the model's number. Example: a model entry
                // with U_LineNum 4 puts 4 on the bean row, and its picked rows are then stamped
                // with U_ReqItmLn 4.
                udo.RequiredItems["U_LineNum"] = requiredItems.U_LineNum;
                if (requiredItems.U_DocType != null) udo.RequiredItems.U_DocType = requiredItems.U_DocType;
                if (requiredItems.U_BPCode != null) udo.RequiredItems.U_BPCode = requiredItems.U_BPCode;
                if (requiredItems.U_ItemCode != null) udo.RequiredItems.U_ItemCode = requiredItems.U_ItemCode;
                if (requiredItems.U_PlannedQty.HasValue) udo.RequiredItems.U_PlannedQty = requiredItems.U_PlannedQty.Value;
                if (requiredItems.U_PickedQty.HasValue) udo.RequiredItems.U_PickedQty = requiredItems.U_PickedQty.Value;
                if (requiredItems.U_SrcWhsCode != null) udo.RequiredItems.U_SrcWhsCode = requiredItems.U_SrcWhsCode;
                if (requiredItems.U_DstWhsCode != null) udo.RequiredItems.U_DstWhsCode = requiredItems.U_DstWhsCode;
                if (requiredItems.U_OcrCode != null) udo.RequiredItems.U_OcrCode = requiredItems.U_OcrCode;
                if (requiredItems.U_OcrCode2 != null) udo.RequiredItems.U_OcrCode2 = requiredItems.U_OcrCode2;
                if (requiredItems.U_OcrCode3 != null) udo.RequiredItems.U_OcrCode3 = requiredItems.U_OcrCode3;
                if (requiredItems.U_OcrCode4 != null) udo.RequiredItems.U_OcrCode4 = requiredItems.U_OcrCode4;
                if (requiredItems.U_OcrCode5 != null) udo.RequiredItems.U_OcrCode5 = requiredItems.U_OcrCode5;
                if (requiredItems.U_Project != null) udo.RequiredItems.U_Project = requiredItems.U_Project;
                if (requiredItems.U_AccCode != null) udo.RequiredItems.U_AccCode = requiredItems.U_AccCode;
                if (requiredItems.U_BaseType != null) udo.RequiredItems.U_BaseType = requiredItems.U_BaseType;
                if (requiredItems.U_BaseEntry.HasValue) udo.RequiredItems.U_BaseEntry = requiredItems.U_BaseEntry.Value;
                if (requiredItems.U_BaseLineNo.HasValue) udo.RequiredItems.U_BaseLineNo = requiredItems.U_BaseLineNo.Value;
                if (requiredItems.U_BaseRef != null) udo.RequiredItems.U_BaseRef = requiredItems.U_BaseRef;
                if (requiredItems.U_RefLine.HasValue) udo.RequiredItems.U_RefLine = requiredItems.U_RefLine.Value;
                if (requiredItems.U_RevisionCode != null) udo.RequiredItems.U_RevisionCode = requiredItems.U_RevisionCode;
                if (requiredItems.U_Price.HasValue) udo.RequiredItems.U_Price = requiredItems.U_Price.Value;
                if (requiredItems.U_Classification != null) udo.RequiredItems.U_Classification = requiredItems.U_Classification;
                if (requiredItems.U_HandAssigned.HasValue) udo.RequiredItems.U_HandAssigned = (CylaLia.ProcessForce.API.Enumerators.YesNoType)requiredItems.U_HandAssigned.Value;
                if (requiredItems.U_SuppRef != null) udo.RequiredItems.U_SuppRef = requiredItems.U_SuppRef;
                this.UDFsToUdo(udo.RequiredItems, requiredItems, true);
                if (requiredItems.PickedItems == null) requiredItems.PickedItems = new List<PickReceiptPickedItems>();
                var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
                if (!requiredItems.WithDefauls.Value)
                {
                    // Because of the line number written above, this clearing matches picked rows
                    // by the model's required line number, not by a value left over in the bean.
                    pickedItemsMasterBean.Where(childBean => (childBean as IPickReceiptPickedItems).U_ReqItmLn == udo.RequiredItems.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.PickedItems.DelRowAtPos(i));
                }
                requiredItems.PickedItems.ForEach(pickedItems =>
                {
                    udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                    if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.PickedItems.Add();
                        udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                    }
                    // The picked row's own line number is written first, so the bin allocation
                    // clearing and the U_SnAndBnLine link below both read the model's value from
                    // udo.PickedItems.
                    udo.PickedItems["U_LineNum"] = pickedItems.U_LineNum;
                    // The parent link reads back the line number just written to the required
                    // cursor row.
                    udo.PickedItems.U_ReqItmLn = udo.RequiredItems.U_LineNum;
                    if (pickedItems.U_ItemCode != null) udo.PickedItems.U_ItemCode = pickedItems.U_ItemCode;
                    if (pickedItems.U_LicPlateItemCode.HasValue) udo.PickedItems.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
                    if (pickedItems.U_Revision != null) udo.PickedItems.U_Revision = pickedItems.U_Revision;
                    if (pickedItems.U_Receipted != null) udo.PickedItems.U_Receipted = pickedItems.U_Receipted;
                    if (pickedItems.U_SnSysNumber.HasValue) udo.PickedItems.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
                    if (pickedItems.U_SnDistNumber != null) udo.PickedItems.U_SnDistNumber = pickedItems.U_SnDistNumber;
                    if (pickedItems.U_SnMnfNumber != null) udo.PickedItems.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                    if (pickedItems.U_SnLotNumber != null) udo.PickedItems.U_SnLotNumber = pickedItems.U_SnLotNumber;
                    if (pickedItems.U_LplCode != null) udo.PickedItems.U_LplCode = pickedItems.U_LplCode;
                    if (pickedItems.U_LplsPath != null) udo.PickedItems.U_LplsPath = pickedItems.U_LplsPath;
                    if (pickedItems.U_BnDistNumber != null) udo.PickedItems.U_BnDistNumber = pickedItems.U_BnDistNumber;
                    if (pickedItems.U_Quantity.HasValue) udo.PickedItems.U_Quantity = pickedItems.U_Quantity.Value;
                    if (pickedItems.U_BnMnfSerial != null) udo.PickedItems.U_BnMnfSerial = pickedItems.U_BnMnfSerial;
                    if (pickedItems.U_BnLotNumber != null) udo.PickedItems.U_BnLotNumber = pickedItems.U_BnLotNumber;
                    if (pickedItems.U_BnInDate.HasValue) udo.PickedItems.U_BnInDate = pickedItems.U_BnInDate.Value;
                    if (pickedItems.U_BnMnfDate.HasValue) udo.PickedItems.U_BnMnfDate = pickedItems.U_BnMnfDate.Value;
                    if (pickedItems.U_BnExpDate.HasValue) udo.PickedItems.U_BnExpDate = pickedItems.U_BnExpDate.Value;
                    if (pickedItems.U_BnExpTime.HasValue) udo.PickedItems.U_BnExpTime = pickedItems.U_BnExpTime.Value;
                    if (pickedItems.U_BnWExpDate.HasValue) udo.PickedItems.U_BnWExpDate = pickedItems.U_BnWExpDate.Value;
                    if (pickedItems.U_BnConsDate.HasValue) udo.PickedItems.U_BnConsDate = pickedItems.U_BnConsDate.Value;
                    if (pickedItems.U_BnWConsDate.HasValue) udo.PickedItems.U_BnWConsDate = pickedItems.U_BnWConsDate.Value;
                    if (pickedItems.U_BnInspDate.HasValue) udo.PickedItems.U_BnInspDate = pickedItems.U_BnInspDate.Value;
                    if (pickedItems.U_BnLInspDate.HasValue) udo.PickedItems.U_BnLInspDate = pickedItems.U_BnLInspDate.Value;
                    if (pickedItems.U_BnNInspDate.HasValue) udo.PickedItems.U_BnNInspDate = pickedItems.U_BnNInspDate.Value;
                    if (pickedItems.U_BnStatus.HasValue) udo.PickedItems.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)pickedItems.U_BnStatus.Value;
                    if (pickedItems.U_BnQCStatus.HasValue) udo.PickedItems.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)pickedItems.U_BnQCStatus.Value;
                    if (pickedItems.U_BnNotes != null) udo.PickedItems.U_BnNotes = pickedItems.U_BnNotes;
                    if (pickedItems.U_SupNumber != null) udo.PickedItems.U_SupNumber = pickedItems.U_SupNumber;
                    if (pickedItems.U_Remarks != null) udo.PickedItems.U_Remarks = pickedItems.U_Remarks;
                    if (pickedItems.U_BestBefDate.HasValue) udo.PickedItems.U_BestBefDate = pickedItems.U_BestBefDate.Value;
                    if (pickedItems.U_Origin != null) udo.PickedItems.U_Origin = pickedItems.U_Origin;
                    if (pickedItems.U_Location != null) udo.PickedItems.U_Location = pickedItems.U_Location;
                    this.UDFsToUdo(udo.PickedItems, pickedItems, true);
                    if (pickedItems.BinAllocations == null) pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                    var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                    if (!pickedItems.WithDefauls.Value)
                    {
                        // Clears allocations linked to the picked line number written above,
                        // highest position first, when WithDefauls is false.
                        binAllocationsMasterBean.Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == udo.PickedItems.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach(i => udo.BinAllocations.DelRowAtPos(i));
                    }
                    pickedItems.BinAllocations.ForEach(binAllocations =>
                    {
                        udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                        if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.BinAllocations.Add();
                            udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                        }
                        // The model's allocation line number is written through the indexer, as at
                        // the two levels above.
                        udo.BinAllocations["U_LineNum"] = binAllocations.U_LineNum;
                        // Links the allocation to the picked row via the line number set on it
                        // earlier in this loop.
                        udo.BinAllocations.U_SnAndBnLine = udo.PickedItems.U_LineNum;
                        if (binAllocations.U_BinAbsEntry.HasValue) udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                        if (binAllocations.U_Quantity.HasValue) udo.BinAllocations.U_Quantity = binAllocations.U_Quantity.Value;
                        this.UDFsToUdo(udo.BinAllocations, binAllocations, true);
                    });
                });
            });
            // Returns the same bean instance, with header, rows and line numbers all taken from
            // the model.
            return udo;
        }
    }
}
