/*
 * Converts one required-item row of a pick-receipt document to and from a nested plugin model,
 * together with the picked-item and bin-allocation rows that belong under it. The parent document
 * keeps all three levels as flat child tables, and rows are tied together only by line numbers. A
 * picked row's U_ReqItmLn points at a required item's U_LineNum, and a bin row's U_SnAndBnLine
 * points at a picked row's U_LineNum. ToModel follows those links to build a tree, Update merges a
 * model tree into existing rows matched by line number, and FillNew and FillNewExtended append the
 * model's rows as new lines, optionally clearing linked rows first. Each write path copies only
 * the fields the model sets, then passes user-defined fields to the inherited UDF helpers.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickReceipt
{
    /// <summary>
    /// The first type argument is the plugin model and the second is the document's child
    /// interface. Each override receives the child row and reaches its sibling tables through the
    /// parent document rather than through the child itself.
    /// </summary>
    public class PickReceiptRequiredItemsSerializer : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceiptRequiredItems, IPickReceiptRequiredItems>
    {
        public override PickReceiptRequiredItems ToModel(IPickReceiptRequiredItems udoChild)
        {
            // The required-item interface does not expose its siblings, so the row is viewed as an
            // IAdvancedUDOChildBean to reach the owning pick receipt, whose PickedItems and
            // BinAllocations tables are read below.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;

            // A new model instance is created on every call, and no state is kept between calls.
            var model = new PickReceiptRequiredItems();
            model.U_DocType = udoChild.U_DocType;
            model.U_BPCode = udoChild.U_BPCode;
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_PlannedQty = udoChild.U_PlannedQty;
            model.U_ReceiptedQty = udoChild.U_ReceiptedQty;
            model.U_PickedQty = udoChild.U_PickedQty;
            model.U_SrcWhsCode = udoChild.U_SrcWhsCode;
            model.U_DstWhsCode = udoChild.U_DstWhsCode;
            model.U_OcrCode = udoChild.U_OcrCode;
            model.U_OcrCode2 = udoChild.U_OcrCode2;
            model.U_OcrCode3 = udoChild.U_OcrCode3;
            model.U_OcrCode4 = udoChild.U_OcrCode4;
            model.U_OcrCode5 = udoChild.U_OcrCode5;
            model.U_Project = udoChild.U_Project;
            model.U_AccCode = udoChild.U_AccCode;
            model.U_BaseType = udoChild.U_BaseType;
            model.U_BaseEntry = udoChild.U_BaseEntry;
            model.U_BaseLineNo = udoChild.U_BaseLineNo;
            model.U_BaseRef = udoChild.U_BaseRef;
            model.U_RefLine = udoChild.U_RefLine;
            model.U_RevisionCode = udoChild.U_RevisionCode;
            model.U_Price = udoChild.U_Price;
            model.U_Classification = udoChild.U_Classification;
            // Enum-to-enum casts convert by underlying numeric value, so the model and document
            // YesNoType members must keep the same numbers. A null on the source stays null in the
            // model.
            model.U_HandAssigned = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udoChild.U_HandAssigned;
            model.U_OprCode = udoChild.U_OprCode;
            model.U_SuppRef = udoChild.U_SuppRef;
            // Copying U_LineNum lets the model be sent back to Update, which matches existing rows
            // by this number and treats 0 as a new row.
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the fixed ones, onto the same model instance.
            UDFsToModel(udoChild, model);

            // The list is always created, so a required item with no linked picked rows yields an
            // empty list rather than null.
            model.PickedItems = new List<PickReceiptPickedItems>();
            // ToList materialises the matches before ForEach runs. Rows that are not filled, such
            // as a blank trailing line, are skipped even when their U_ReqItmLn matches.
            udo.PickedItems.Where(udoPickedItems => udoChild.U_LineNum == udoPickedItems.U_ReqItmLn && (udoPickedItems as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoPickedItems =>
            {
                var pickedItems = new PickReceiptPickedItems();
                // The object is added to the list before its fields are set. Because it is a
                // reference, the assignments below still show up in the list.
                model.PickedItems.Add(pickedItems);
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
                // Batch and QC statuses go through the same numeric enum cast as U_HandAssigned,
                // so both enum pairs must agree on their underlying values.
                pickedItems.U_BnStatus = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BatchStatus?)udoPickedItems.U_BnStatus;
                pickedItems.U_BnQCStatus = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCStatus?)udoPickedItems.U_BnQCStatus;
                pickedItems.U_BnNotes = udoPickedItems.U_BnNotes;
                pickedItems.U_SupNumber = udoPickedItems.U_SupNumber;
                pickedItems.U_Remarks = udoPickedItems.U_Remarks;
                pickedItems.U_BestBefDate = udoPickedItems.U_BestBefDate;
                pickedItems.U_Origin = udoPickedItems.U_Origin;
                pickedItems.U_Location = udoPickedItems.U_Location;
                // The picked row's own line number is kept so Update can locate the row again, and
                // so the bin allocations below can be matched against it.
                pickedItems.U_LineNum = udoPickedItems.U_LineNum;
                UDFsToModel(udoPickedItems, pickedItems);

                pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                // Bin rows are matched against this picked row's U_LineNum, not the required
                // item's, which gives the second level of nesting. Again, only filled rows count.
                udo.BinAllocations.Where(udoBinAllocations => udoPickedItems.U_LineNum == udoBinAllocations.U_SnAndBnLine && (udoBinAllocations as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoBinAllocations =>
                {
                    var binAllocations = new PickReceiptBinAllocations();
                    pickedItems.BinAllocations.Add(binAllocations);
                    binAllocations.U_BinAbsEntry = udoBinAllocations.U_BinAbsEntry;
                    binAllocations.U_Quantity = udoBinAllocations.U_Quantity;
                    // The bin row's own line number is what Update searches for when the model
                    // comes back.
                    binAllocations.U_LineNum = udoBinAllocations.U_LineNum;
                    UDFsToModel(udoBinAllocations, binAllocations);
                });
            });

            return model;
        }

        /// <summary>
        /// Merges a model into an existing required-item row and its linked rows. A null scalar in
        /// the model means "leave as is", so a caller can send only the fields to change. Picked
        /// and bin-allocation rows are reconciled in three ways: linked rows missing from the model
        /// or empty are deleted, model rows with line number 0 are added, and model rows with any
        /// other line number must already exist. The method returns the same row it was given.
        /// </summary>
        public override IPickReceiptRequiredItems Update(IPickReceiptRequiredItems udoChild, PickReceiptRequiredItems model)
        {
            // Uses the same parent lookup as ToModel, and every sibling-table read and write below
            // goes through this document.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;

            // The null checks give patch semantics: a field cannot be cleared to null through this
            // method, only overwritten with a value.
            if (model.U_DocType != null)
            {
                udoChild.U_DocType = model.U_DocType;
            }
            if (model.U_BPCode != null)
            {
                udoChild.U_BPCode = model.U_BPCode;
            }
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_PlannedQty != null)
            {
                // Quantities are cast to double because that is the type the document interface
                // exposes for them.
                udoChild.U_PlannedQty = (double)model.U_PlannedQty.Value;
            }
            if (model.U_PickedQty != null)
            {
                udoChild.U_PickedQty = (double)model.U_PickedQty.Value;
            }
            if (model.U_SrcWhsCode != null)
            {
                udoChild.U_SrcWhsCode = model.U_SrcWhsCode;
            }
            if (model.U_DstWhsCode != null)
            {
                udoChild.U_DstWhsCode = model.U_DstWhsCode;
            }
            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }
            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }
            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }
            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }
            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            if (model.U_AccCode != null)
            {
                udoChild.U_AccCode = model.U_AccCode;
            }
            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }
            if (model.U_BaseEntry != null)
            {
                udoChild.U_BaseEntry = model.U_BaseEntry.Value;
            }
            if (model.U_BaseLineNo != null)
            {
                udoChild.U_BaseLineNo = model.U_BaseLineNo.Value;
            }
            if (model.U_BaseRef != null)
            {
                udoChild.U_BaseRef = model.U_BaseRef;
            }
            if (model.U_RefLine != null)
            {
                udoChild.U_RefLine = model.U_RefLine.Value;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_Price != null)
            {
                udoChild.U_Price = (double)model.U_Price.Value;
            }
            if (model.U_Classification != null)
            {
                udoChild.U_Classification = model.U_Classification;
            }
            if (model.U_HandAssigned != null)
            {
                // Converts back to the document-side YesNoType by numeric value, mirroring the
                // cast in ToModel.
                udoChild.U_HandAssigned = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_HandAssigned.Value;
            }
            if (model.U_SuppRef != null)
            {
                udoChild.U_SuppRef = model.U_SuppRef;
            }
            // U_ReceiptedQty, U_OprCode and U_LineNum, which ToModel reads, are not written here.
            // Only FillNewExtended sets them, through the string indexer.
            UDFsToUdo(udoChild, model, true);

            // A null list is treated as empty. The deletion below then removes every picked row
            // linked to this required item, so omitting PickedItems in an update clears them.
            if (model.PickedItems == null)
            {
                model.PickedItems = new List<PickReceiptPickedItems>();
            }
            // Childs gives the full set of picked rows in the document, independent of the table's
            // current line, so rows can be searched and their positions read without moving the
            // cursor.
            var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            pickedItemsMasterBean
                .Where(childBean => (childBean as IPickReceiptPickedItems).U_ReqItmLn == udoChild.U_LineNum &&
                    (!model.PickedItems.Any(pickedItems => childBean.U_LineNum == pickedItems.U_LineNum) ||
                    !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(x => (x as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                .ForEach(i => { udo.PickedItems.DelRowAtPos(i); });
            // Runs after the deletions, so the lookup below can only find rows the model kept.
            model.PickedItems.ForEach(pickedItems =>
            {
                IPickReceiptPickedItems pickedItemsItem = null;
                // A U_LineNum of 0 in the model marks a picked item that does not yet exist in the
                // document.
                if (pickedItems.U_LineNum == 0)
                {
                    // Moves the table cursor to its last row, which may be an empty line left for
                    // entry.
                    udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                    // An empty last row is reused. Only a filled one forces Add, after which the
                    // cursor is moved onto the new last row.
                    if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.PickedItems.Add();
                        udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                    }
                    // The table object itself is the current-row view, so writing through it fills
                    // whichever row the cursor now points at.
                    pickedItemsItem = udo.PickedItems;
                }
                else
                {
                    // A non-zero line number must match an existing picked row. The search covers
                    // all picked rows in the document, not only those linked to this required
                    // item.
                    pickedItemsItem = pickedItemsMasterBean
                        .FirstOrDefault(childBean => (childBean as IPickReceiptPickedItems).U_LineNum == pickedItems.U_LineNum) as IPickReceiptPickedItems;
                    // An unknown line number stops the update with NotFoundException, naming the
                    // field and the value. Nothing in this method undoes the fields already
                    // written before the throw.
                    if (pickedItemsItem == null) { throw new NotFoundException(typeof(IPickReceiptPickedItems).FullName + ".U_LineNum", string.Format("{0}", pickedItems.U_LineNum)); }
                }
                // The link is always rewritten, so an existing picked row named in the model is
                // placed under this required item even if it pointed elsewhere before.
                pickedItemsItem.U_ReqItmLn = udoChild.U_LineNum;
                if (pickedItems.U_ItemCode != null)
                {
                    pickedItemsItem.U_ItemCode = pickedItems.U_ItemCode;
                }
                if (pickedItems.U_LicPlateItemCode != null)
                {
                    // Nullable values are unwrapped only inside the null check, so .Value cannot
                    // throw here.
                    pickedItemsItem.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
                }
                if (pickedItems.U_Revision != null)
                {
                    pickedItemsItem.U_Revision = pickedItems.U_Revision;
                }
                if (pickedItems.U_Receipted != null)
                {
                    pickedItemsItem.U_Receipted = pickedItems.U_Receipted;
                }
                if (pickedItems.U_SnSysNumber != null)
                {
                    pickedItemsItem.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
                }
                if (pickedItems.U_SnDistNumber != null)
                {
                    pickedItemsItem.U_SnDistNumber = pickedItems.U_SnDistNumber;
                }
                if (pickedItems.U_SnMnfNumber != null)
                {
                    pickedItemsItem.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                }
                if (pickedItems.U_SnLotNumber != null)
                {
                    pickedItemsItem.U_SnLotNumber = pickedItems.U_SnLotNumber;
                }
                if (pickedItems.U_LplCode != null)
                {
                    pickedItemsItem.U_LplCode = pickedItems.U_LplCode;
                }
                if (pickedItems.U_LplsPath != null)
                {
                    pickedItemsItem.U_LplsPath = pickedItems.U_LplsPath;
                }
                if (pickedItems.U_BnDistNumber != null)
                {
                    pickedItemsItem.U_BnDistNumber = pickedItems.U_BnDistNumber;
                }
                if (pickedItems.U_Quantity != null)
                {
                    // Uses the same double conversion as the required-item quantities.
                    pickedItemsItem.U_Quantity = (double)pickedItems.U_Quantity.Value;
                }
                if (pickedItems.U_BnMnfSerial != null)
                {
                    pickedItemsItem.U_BnMnfSerial = pickedItems.U_BnMnfSerial;
                }
                if (pickedItems.U_BnLotNumber != null)
                {
                    pickedItemsItem.U_BnLotNumber = pickedItems.U_BnLotNumber;
                }
                if (pickedItems.U_BnInDate != null)
                {
                    pickedItemsItem.U_BnInDate = pickedItems.U_BnInDate.Value;
                }
                if (pickedItems.U_BnMnfDate != null)
                {
                    pickedItemsItem.U_BnMnfDate = pickedItems.U_BnMnfDate.Value;
                }
                if (pickedItems.U_BnExpDate != null)
                {
                    pickedItemsItem.U_BnExpDate = pickedItems.U_BnExpDate.Value;
                }
                if (pickedItems.U_BnExpTime != null)
                {
                    pickedItemsItem.U_BnExpTime = pickedItems.U_BnExpTime.Value;
                }
                if (pickedItems.U_BnWExpDate != null)
                {
                    pickedItemsItem.U_BnWExpDate = pickedItems.U_BnWExpDate.Value;
                }
                if (pickedItems.U_BnConsDate != null)
                {
                    pickedItemsItem.U_BnConsDate = pickedItems.U_BnConsDate.Value;
                }
                if (pickedItems.U_BnWConsDate != null)
                {
                    pickedItemsItem.U_BnWConsDate = pickedItems.U_BnWConsDate.Value;
                }
                if (pickedItems.U_BnInspDate != null)
                {
                    pickedItemsItem.U_BnInspDate = pickedItems.U_BnInspDate.Value;
                }
                if (pickedItems.U_BnLInspDate != null)
                {
                    pickedItemsItem.U_BnLInspDate = pickedItems.U_BnLInspDate.Value;
                }
                if (pickedItems.U_BnNInspDate != null)
                {
                    pickedItemsItem.U_BnNInspDate = pickedItems.U_BnNInspDate.Value;
                }
                if (pickedItems.U_BnStatus != null)
                {
                    // Numeric enum casts back to the document's batch status types, the reverse of
                    // those in ToModel.
                    pickedItemsItem.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)pickedItems.U_BnStatus.Value;
                }
                if (pickedItems.U_BnQCStatus != null)
                {
                    pickedItemsItem.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)pickedItems.U_BnQCStatus.Value;
                }
                if (pickedItems.U_BnNotes != null)
                {
                    pickedItemsItem.U_BnNotes = pickedItems.U_BnNotes;
                }
                if (pickedItems.U_SupNumber != null)
                {
                    pickedItemsItem.U_SupNumber = pickedItems.U_SupNumber;
                }
                if (pickedItems.U_Remarks != null)
                {
                    pickedItemsItem.U_Remarks = pickedItems.U_Remarks;
                }
                if (pickedItems.U_BestBefDate != null)
                {
                    pickedItemsItem.U_BestBefDate = pickedItems.U_BestBefDate.Value;
                }
                if (pickedItems.U_Origin != null)
                {
                    pickedItemsItem.U_Origin = pickedItems.U_Origin;
                }
                if (pickedItems.U_Location != null)
                {
                    pickedItemsItem.U_Location = pickedItems.U_Location;
                }
                // Picked-row UDFs are written to the row just found or created, before its bin
                // allocations are handled.
                UDFsToUdo(pickedItemsItem, pickedItems, true);

                // As with picked items, a null BinAllocations list becomes empty. The deletion
                // below then removes every bin row linked to this picked row.
                if (pickedItems.BinAllocations == null)
                {
                    pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                }
                // The full set of bin-allocation rows, used both for deleting by position and for
                // looking up rows by line number.
                var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Applies the same reconcile rule one level down, keyed on the line number of the
                // picked row just written. Deletions again go from the highest position down.
                binAllocationsMasterBean
                    .Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == pickedItemsItem.U_LineNum &&
                        (!pickedItems.BinAllocations.Any(binAllocations => childBean.U_LineNum == binAllocations.U_LineNum) ||
                        !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(x => (x as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                    .ForEach(i => { udo.BinAllocations.DelRowAtPos(i); });
                // New bin rows are appended and existing ones updated by the same rules as picked
                // items.
                pickedItems.BinAllocations.ForEach(binAllocations =>
                {
                    IPickReceiptBinAllocations binAllocationsItem = null;
                    // A zero line number marks a new bin allocation. The trailing empty row is
                    // reused if there is one; otherwise a row is added.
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
                        // Existing bin rows are looked up by U_LineNum across the whole bin table.
                        binAllocationsItem = binAllocationsMasterBean
                            .FirstOrDefault(childBean => (childBean as IPickReceiptBinAllocations).U_LineNum == binAllocations.U_LineNum) as IPickReceiptBinAllocations;
                        // An unmatched bin line number ends the update with NotFoundException, as
                        // for picked items.
                        if (binAllocationsItem == null) { throw new NotFoundException(typeof(IPickReceiptBinAllocations).FullName + ".U_LineNum", string.Format("{0}", binAllocations.U_LineNum)); }
                    }
                    // Ties the bin row to the picked row through the picked row's line number,
                    // whatever value the document row holds at this point.
                    binAllocationsItem.U_SnAndBnLine = pickedItemsItem.U_LineNum;
                    if (binAllocations.U_BinAbsEntry != null)
                    {
                        binAllocationsItem.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                    }
                    if (binAllocations.U_Quantity != null)
                    {
                        binAllocationsItem.U_Quantity = (double)binAllocations.U_Quantity.Value;
                    }
                    UDFsToUdo(binAllocationsItem, binAllocations, true);
                });
            });

            // The row passed in is returned after being changed in place.
            return udoChild;
        }

        /// <summary>
        /// Fills a newly added required-item row from a model. Header fields follow the same
        /// null-skipping rule as Update, but child rows are never looked up by line number: every
        /// model picked item and bin allocation is written to a new or empty trailing row.
        /// WithDefauls on the model, and on each picked item, decides whether rows already linked
        /// to the line are kept or cleared first.
        /// </summary>
        public override IPickReceiptRequiredItems FillNew(IPickReceiptRequiredItems udoChild, PickReceiptRequiredItems model)
        {
            // The parent document supplies the sibling tables, as in the other methods.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;

            // Only fields the model sets are written, so any default values the new row already
            // has are left in place.
            if (model.U_DocType != null)
            {
                udoChild.U_DocType = model.U_DocType;
            }
            if (model.U_BPCode != null)
            {
                udoChild.U_BPCode = model.U_BPCode;
            }
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_PlannedQty != null)
            {
                udoChild.U_PlannedQty = (double)model.U_PlannedQty.Value;
            }
            if (model.U_PickedQty != null)
            {
                udoChild.U_PickedQty = (double)model.U_PickedQty.Value;
            }
            if (model.U_SrcWhsCode != null)
            {
                udoChild.U_SrcWhsCode = model.U_SrcWhsCode;
            }
            if (model.U_DstWhsCode != null)
            {
                udoChild.U_DstWhsCode = model.U_DstWhsCode;
            }
            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }
            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }
            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }
            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }
            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            if (model.U_AccCode != null)
            {
                udoChild.U_AccCode = model.U_AccCode;
            }
            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }
            if (model.U_BaseEntry != null)
            {
                udoChild.U_BaseEntry = model.U_BaseEntry.Value;
            }
            if (model.U_BaseLineNo != null)
            {
                udoChild.U_BaseLineNo = model.U_BaseLineNo.Value;
            }
            if (model.U_BaseRef != null)
            {
                udoChild.U_BaseRef = model.U_BaseRef;
            }
            if (model.U_RefLine != null)
            {
                udoChild.U_RefLine = model.U_RefLine.Value;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_Price != null)
            {
                udoChild.U_Price = (double)model.U_Price.Value;
            }
            if (model.U_Classification != null)
            {
                udoChild.U_Classification = model.U_Classification;
            }
            if (model.U_HandAssigned != null)
            {
                udoChild.U_HandAssigned = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_HandAssigned.Value;
            }
            if (model.U_SuppRef != null)
            {
                udoChild.U_SuppRef = model.U_SuppRef;
            }
            // As in Update, U_ReceiptedQty, U_OprCode and U_LineNum are left as the row has them.
            UDFsToUdo(udoChild, model, true);

            // A null list becomes empty, so nothing is appended, and whether existing linked rows
            // are removed depends only on WithDefauls.
            if (model.PickedItems == null)
            {
                model.PickedItems = new List<PickReceiptPickedItems>();
            }
            // All picked rows of the document, used to find and delete those linked to this line.
            var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls is a nullable flag read through .Value, so it must be set or this throws
            // InvalidOperationException. False removes every linked picked row before the model's
            // rows are added; true keeps them and appends.
            if (!model.WithDefauls.Value)
            {
                // Unlike Update, this deletion ignores both the model list and the filled state.
                // Every row whose U_ReqItmLn equals this line is removed, highest position first
                // so the remaining positions stay valid.
                pickedItemsMasterBean
                    .Where(childBean => (childBean as IPickReceiptPickedItems).U_ReqItmLn == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                    .ForEach(i => { udo.PickedItems.DelRowAtPos(i); });
            }
            // Each model picked item becomes a new row, and its own U_LineNum is not used here.
            model.PickedItems.ForEach(pickedItems =>
            {
                // The cursor goes to the last row, which is reused if empty and otherwise followed
                // by a new row, so a model item never overwrites a filled row.
                udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.PickedItems.Add();
                    udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                }
                // The link uses the required row's current U_LineNum.
                udo.PickedItems.U_ReqItmLn = udoChild.U_LineNum;
                if (pickedItems.U_ItemCode != null)
                {
                    udo.PickedItems.U_ItemCode = pickedItems.U_ItemCode;
                }
                if (pickedItems.U_LicPlateItemCode != null)
                {
                    udo.PickedItems.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
                }
                if (pickedItems.U_Revision != null)
                {
                    udo.PickedItems.U_Revision = pickedItems.U_Revision;
                }
                if (pickedItems.U_Receipted != null)
                {
                    udo.PickedItems.U_Receipted = pickedItems.U_Receipted;
                }
                if (pickedItems.U_SnSysNumber != null)
                {
                    udo.PickedItems.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
                }
                if (pickedItems.U_SnDistNumber != null)
                {
                    udo.PickedItems.U_SnDistNumber = pickedItems.U_SnDistNumber;
                }
                if (pickedItems.U_SnMnfNumber != null)
                {
                    udo.PickedItems.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                }
                if (pickedItems.U_SnLotNumber != null)
                {
                    udo.PickedItems.U_SnLotNumber = pickedItems.U_SnLotNumber;
                }
                if (pickedItems.U_LplCode != null)
                {
                    udo.PickedItems.U_LplCode = pickedItems.U_LplCode;
                }
                if (pickedItems.U_LplsPath != null)
                {
                    udo.PickedItems.U_LplsPath = pickedItems.U_LplsPath;
                }
                if (pickedItems.U_BnDistNumber != null)
                {
                    udo.PickedItems.U_BnDistNumber = pickedItems.U_BnDistNumber;
                }
                if (pickedItems.U_Quantity != null)
                {
                    udo.PickedItems.U_Quantity = (double)pickedItems.U_Quantity.Value;
                }
                if (pickedItems.U_BnMnfSerial != null)
                {
                    udo.PickedItems.U_BnMnfSerial = pickedItems.U_BnMnfSerial;
                }
                if (pickedItems.U_BnLotNumber != null)
                {
                    udo.PickedItems.U_BnLotNumber = pickedItems.U_BnLotNumber;
                }
                if (pickedItems.U_BnInDate != null)
                {
                    udo.PickedItems.U_BnInDate = pickedItems.U_BnInDate.Value;
                }
                if (pickedItems.U_BnMnfDate != null)
                {
                    udo.PickedItems.U_BnMnfDate = pickedItems.U_BnMnfDate.Value;
                }
                if (pickedItems.U_BnExpDate != null)
                {
                    udo.PickedItems.U_BnExpDate = pickedItems.U_BnExpDate.Value;
                }
                if (pickedItems.U_BnExpTime != null)
                {
                    udo.PickedItems.U_BnExpTime = pickedItems.U_BnExpTime.Value;
                }
                if (pickedItems.U_BnWExpDate != null)
                {
                    udo.PickedItems.U_BnWExpDate = pickedItems.U_BnWExpDate.Value;
                }
                if (pickedItems.U_BnConsDate != null)
                {
                    udo.PickedItems.U_BnConsDate = pickedItems.U_BnConsDate.Value;
                }
                if (pickedItems.U_BnWConsDate != null)
                {
                    udo.PickedItems.U_BnWConsDate = pickedItems.U_BnWConsDate.Value;
                }
                if (pickedItems.U_BnInspDate != null)
                {
                    udo.PickedItems.U_BnInspDate = pickedItems.U_BnInspDate.Value;
                }
                if (pickedItems.U_BnLInspDate != null)
                {
                    udo.PickedItems.U_BnLInspDate = pickedItems.U_BnLInspDate.Value;
                }
                if (pickedItems.U_BnNInspDate != null)
                {
                    udo.PickedItems.U_BnNInspDate = pickedItems.U_BnNInspDate.Value;
                }
                if (pickedItems.U_BnStatus != null)
                {
                    udo.PickedItems.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)pickedItems.U_BnStatus.Value;
                }
                if (pickedItems.U_BnQCStatus != null)
                {
                    udo.PickedItems.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)pickedItems.U_BnQCStatus.Value;
                }
                if (pickedItems.U_BnNotes != null)
                {
                    udo.PickedItems.U_BnNotes = pickedItems.U_BnNotes;
                }
                if (pickedItems.U_SupNumber != null)
                {
                    udo.PickedItems.U_SupNumber = pickedItems.U_SupNumber;
                }
                if (pickedItems.U_Remarks != null)
                {
                    udo.PickedItems.U_Remarks = pickedItems.U_Remarks;
                }
                if (pickedItems.U_BestBefDate != null)
                {
                    udo.PickedItems.U_BestBefDate = pickedItems.U_BestBefDate.Value;
                }
                if (pickedItems.U_Origin != null)
                {
                    udo.PickedItems.U_Origin = pickedItems.U_Origin;
                }
                if (pickedItems.U_Location != null)
                {
                    udo.PickedItems.U_Location = pickedItems.U_Location;
                }
                // Writes through the table's current-row view, which still points at the row just
                // filled.
                UDFsToUdo(udo.PickedItems, pickedItems, true);

                // A null bin list means no bin rows are appended for this picked item.
                if (pickedItems.BinAllocations == null)
                {
                    pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                }
                var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                // The picked item's own WithDefauls, also read through .Value and so required to
                // be set, decides whether bin rows linked to this picked row are cleared first.
                if (!pickedItems.WithDefauls.Value)
                {
                    // Bin rows are matched on the line number the new picked row has in the
                    // document, not on the model's U_LineNum.
                    binAllocationsMasterBean
                        .Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == udo.PickedItems.U_LineNum)
                        .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                        .ForEach(i => { udo.BinAllocations.DelRowAtPos(i); });
                }
                // Each bin allocation is appended to a trailing empty or newly added bin row and
                // linked to the current picked row.
                pickedItems.BinAllocations.ForEach(binAllocations =>
                {
                    udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                    if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                        udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                    }
                    // Reads the picked table's current row, which stays on the row filled above
                    // because only the bin table's cursor is moved in this loop.
                    udo.BinAllocations.U_SnAndBnLine = udo.PickedItems.U_LineNum;
                    if (binAllocations.U_BinAbsEntry != null)
                    {
                        udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                    }
                    if (binAllocations.U_Quantity != null)
                    {
                        udo.BinAllocations.U_Quantity = (double)binAllocations.U_Quantity.Value;
                    }
                    UDFsToUdo(udo.BinAllocations, binAllocations, true);
                });
            });

            // Returns the row that was passed in.
            return udoChild;
        }

        protected override IPickReceiptRequiredItems FillNewExtended(IPickReceiptRequiredItems udoChild, PickReceiptRequiredItems model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;

            // These three fields are set through the indexer without null checks, so a null in the
            // model is written as well, unlike the guarded fields below.
            udoChild["U_ReceiptedQty"] = model.U_ReceiptedQty;
            udoChild["U_OprCode"] = model.U_OprCode;
            // This must come before anything reads udoChild.U_LineNum, because the deletion and
            // the U_ReqItmLn links below use it.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_DocType != null)
            {
                udoChild.U_DocType = model.U_DocType;
            }
            if (model.U_BPCode != null)
            {
                udoChild.U_BPCode = model.U_BPCode;
            }
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_PlannedQty != null)
            {
                udoChild.U_PlannedQty = (double)model.U_PlannedQty.Value;
            }
            if (model.U_PickedQty != null)
            {
                udoChild.U_PickedQty = (double)model.U_PickedQty.Value;
            }
            if (model.U_SrcWhsCode != null)
            {
                udoChild.U_SrcWhsCode = model.U_SrcWhsCode;
            }
            if (model.U_DstWhsCode != null)
            {
                udoChild.U_DstWhsCode = model.U_DstWhsCode;
            }
            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }
            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }
            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }
            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }
            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            if (model.U_AccCode != null)
            {
                udoChild.U_AccCode = model.U_AccCode;
            }
            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }
            if (model.U_BaseEntry != null)
            {
                udoChild.U_BaseEntry = model.U_BaseEntry.Value;
            }
            if (model.U_BaseLineNo != null)
            {
                udoChild.U_BaseLineNo = model.U_BaseLineNo.Value;
            }
            if (model.U_BaseRef != null)
            {
                udoChild.U_BaseRef = model.U_BaseRef;
            }
            if (model.U_RefLine != null)
            {
                udoChild.U_RefLine = model.U_RefLine.Value;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_Price != null)
            {
                udoChild.U_Price = (double)model.U_Price.Value;
            }
            if (model.U_Classification != null)
            {
                udoChild.U_Classification = model.U_Classification;
            }
            if (model.U_HandAssigned != null)
            {
                udoChild.U_HandAssigned = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_HandAssigned.Value;
            }
            if (model.U_SuppRef != null)
            {
                udoChild.U_SuppRef = model.U_SuppRef;
            }
            UDFsToUdo(udoChild, model, true);

            if (model.PickedItems == null)
            {
                model.PickedItems = new List<PickReceiptPickedItems>();
            }
            var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Applies the same WithDefauls rule as FillNew, but keyed on the line number just
            // copied from the model.
            if (!model.WithDefauls.Value)
            {
                pickedItemsMasterBean
                    .Where(childBean => (childBean as IPickReceiptPickedItems).U_ReqItmLn == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                    .ForEach(i => { udo.PickedItems.DelRowAtPos(i); });
            }
            // Each model item is appended to a trailing empty or newly added picked row, as in
            // FillNew.
            model.PickedItems.ForEach(pickedItems =>
            {
                udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.PickedItems.Add();
                    udo.PickedItems.SetCurrentLine(udo.PickedItems.Count - 1);
                }
                // Setting U_LineNum before the link and before the bin step means bin rows are
                // cleared and linked on the model's picked line number.
                udo.PickedItems["U_LineNum"] = pickedItems.U_LineNum;
                // Links the picked row to the required line number taken from the model above.
                udo.PickedItems.U_ReqItmLn = udoChild.U_LineNum;
                if (pickedItems.U_ItemCode != null)
                {
                    udo.PickedItems.U_ItemCode = pickedItems.U_ItemCode;
                }
                if (pickedItems.U_LicPlateItemCode != null)
                {
                    udo.PickedItems.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
                }
                if (pickedItems.U_Revision != null)
                {
                    udo.PickedItems.U_Revision = pickedItems.U_Revision;
                }
                if (pickedItems.U_Receipted != null)
                {
                    udo.PickedItems.U_Receipted = pickedItems.U_Receipted;
                }
                if (pickedItems.U_SnSysNumber != null)
                {
                    udo.PickedItems.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
                }
                if (pickedItems.U_SnDistNumber != null)
                {
                    udo.PickedItems.U_SnDistNumber = pickedItems.U_SnDistNumber;
                }
                if (pickedItems.U_SnMnfNumber != null)
                {
                    udo.PickedItems.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                }
                if (pickedItems.U_SnLotNumber != null)
                {
                    udo.PickedItems.U_SnLotNumber = pickedItems.U_SnLotNumber;
                }
                if (pickedItems.U_LplCode != null)
                {
                    udo.PickedItems.U_LplCode = pickedItems.U_LplCode;
                }
                if (pickedItems.U_LplsPath != null)
                {
                    udo.PickedItems.U_LplsPath = pickedItems.U_LplsPath;
                }
                if (pickedItems.U_BnDistNumber != null)
                {
                    udo.PickedItems.U_BnDistNumber = pickedItems.U_BnDistNumber;
                }
                if (pickedItems.U_Quantity != null)
                {
                    udo.PickedItems.U_Quantity = (double)pickedItems.U_Quantity.Value;
                }
                if (pickedItems.U_BnMnfSerial != null)
                {
                    udo.PickedItems.U_BnMnfSerial = pickedItems.U_BnMnfSerial;
                }
                if (pickedItems.U_BnLotNumber != null)
                {
                    udo.PickedItems.U_BnLotNumber = pickedItems.U_BnLotNumber;
                }
                if (pickedItems.U_BnInDate != null)
                {
                    udo.PickedItems.U_BnInDate = pickedItems.U_BnInDate.Value;
                }
                if (pickedItems.U_BnMnfDate != null)
                {
                    udo.PickedItems.U_BnMnfDate = pickedItems.U_BnMnfDate.Value;
                }
                if (pickedItems.U_BnExpDate != null)
                {
                    udo.PickedItems.U_BnExpDate = pickedItems.U_BnExpDate.Value;
                }
                if (pickedItems.U_BnExpTime != null)
                {
                    udo.PickedItems.U_BnExpTime = pickedItems.U_BnExpTime.Value;
                }
                if (pickedItems.U_BnWExpDate != null)
                {
                    udo.PickedItems.U_BnWExpDate = pickedItems.U_BnWExpDate.Value;
                }
                if (pickedItems.U_BnConsDate != null)
                {
                    udo.PickedItems.U_BnConsDate = pickedItems.U_BnConsDate.Value;
                }
                if (pickedItems.U_BnWConsDate != null)
                {
                    udo.PickedItems.U_BnWConsDate = pickedItems.U_BnWConsDate.Value;
                }
                if (pickedItems.U_BnInspDate != null)
                {
                    udo.PickedItems.U_BnInspDate = pickedItems.U_BnInspDate.Value;
                }
                if (pickedItems.U_BnLInspDate != null)
                {
                    udo.PickedItems.U_BnLInspDate = pickedItems.U_BnLInspDate.Value;
                }
                if (pickedItems.U_BnNInspDate != null)
                {
                    udo.PickedItems.U_BnNInspDate = pickedItems.U_BnNInspDate.Value;
                }
                if (pickedItems.U_BnStatus != null)
                {
                    udo.PickedItems.U_BnStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)pickedItems.U_BnStatus.Value;
                }
                if (pickedItems.U_BnQCStatus != null)
                {
                    udo.PickedItems.U_BnQCStatus = (CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)pickedItems.U_BnQCStatus.Value;
                }
                if (pickedItems.U_BnNotes != null)
                {
                    udo.PickedItems.U_BnNotes = pickedItems.U_BnNotes;
                }
                if (pickedItems.U_SupNumber != null)
                {
                    udo.PickedItems.U_SupNumber = pickedItems.U_SupNumber;
                }
                if (pickedItems.U_Remarks != null)
                {
                    udo.PickedItems.U_Remarks = pickedItems.U_Remarks;
                }
                if (pickedItems.U_BestBefDate != null)
                {
                    udo.PickedItems.U_BestBefDate = pickedItems.U_BestBefDate.Value;
                }
                if (pickedItems.U_Origin != null)
                {
                    udo.PickedItems.U_Origin = pickedItems.U_Origin;
                }
                if (pickedItems.U_Location != null)
                {
                    udo.PickedItems.U_Location = pickedItems.U_Location;
                }
                UDFsToUdo(udo.PickedItems, pickedItems, true);

                if (pickedItems.BinAllocations == null)
                {
                    pickedItems.BinAllocations = new List<PickReceiptBinAllocations>();
                }
                var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Clears bin rows linked to the model's picked line number unless this picked
                // item's WithDefauls is true. .Value requires the flag to be set.
                if (!pickedItems.WithDefauls.Value)
                {
                    binAllocationsMasterBean
                        .Where(childBean => (childBean as IPickReceiptBinAllocations).U_SnAndBnLine == udo.PickedItems.U_LineNum)
                        .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                        .ForEach(i => { udo.BinAllocations.DelRowAtPos(i); });
                }
                pickedItems.BinAllocations.ForEach(binAllocations =>
                {
                    udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                    if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.BinAllocations.Add();
                        udo.BinAllocations.SetCurrentLine(udo.BinAllocations.Count - 1);
                    }
                    // Bin rows keep the model's U_LineNum too, so a later Update can find them by
                    // that number.
                    udo.BinAllocations["U_LineNum"] = binAllocations.U_LineNum;
                    // Links to the picked row's line number, which at this point is the model's
                    // value set above.
                    udo.BinAllocations.U_SnAndBnLine = udo.PickedItems.U_LineNum;
                    if (binAllocations.U_BinAbsEntry != null)
                    {
                        udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                    }
                    if (binAllocations.U_Quantity != null)
                    {
                        udo.BinAllocations.U_Quantity = (double)binAllocations.U_Quantity.Value;
                    }
                    UDFsToUdo(udo.BinAllocations, binAllocations, true);
                });
            });

            // Returns the filled row that was passed in.
            return udoChild;
        }
    }
}
