/*
 * Converts one required-item row of a pick order between its bean form and the
 * PickOrderRequiredItems model, together with the picked items and bin allocations under it. In
 * the bean form these three levels are flat sibling tables on the parent IPickOrder, joined by
 * line numbers. A picked row points at its required line through U_ReqItmLn, and a bin allocation
 * points at its picked row through U_SnAndBnLine. ToModel follows those links to build a nested
 * tree. Update, FillNew and FillNewExtended walk the tree back down: they remove linked rows as
 * each method decides, then write rows through each table's current-line cursor.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickOrder
{
    /// <summary>
    /// The class declares no fields; each method takes what it needs from the child row and its
    /// parent. Each method calls the base-class helpers UDFsToModel or UDFsToUdo for every row it
    /// handles, after that row's fixed columns.
    /// </summary>
    public class PickOrderRequiredItemsSerializer : ProcessForceUdoChildBeanSerializer<PickOrderRequiredItems, IPickOrderRequiredItems>
    {
        /// <summary>
        /// Reads the required line into a new model, then builds its nested picked items and bin
        /// allocations from the parent's tables.
        /// </summary>
        public override PickOrderRequiredItems ToModel(IPickOrderRequiredItems udoChild)
        {
            // Picked items and bin allocations are tables of the parent pick order, not of this
            // row, so the parent is reached through the child bean's Parent. Both queries below
            // read from it.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;
            var model = new PickOrderRequiredItems();

            // Every column is copied unconditionally, including DocEntry, U_IssuedQty, U_SubRatio,
            // U_OprCode and U_LineNum. Update and FillNew do not write these back; only
            // FillNewExtended sets them, through the string indexer.
            model.DocEntry = udoChild.DocEntry;
            model.U_DocType = udoChild.U_DocType;
            model.U_BPCode = udoChild.U_BPCode;
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_Revision = udoChild.U_Revision;
            model.U_PlannedQty = udoChild.U_PlannedQty;
            model.U_IssuedQty = udoChild.U_IssuedQty;
            model.U_PickedQty = udoChild.U_PickedQty;
            model.U_SrcWhsCode = udoChild.U_SrcWhsCode;
            model.U_DstWhsCode = udoChild.U_DstWhsCode;
            model.U_OcrCode = udoChild.U_OcrCode;
            model.U_OcrCode2 = udoChild.U_OcrCode2;
            model.U_OcrCode3 = udoChild.U_OcrCode3;
            model.U_OcrCode4 = udoChild.U_OcrCode4;
            model.U_OcrCode5 = udoChild.U_OcrCode5;
            model.U_SubRatio = udoChild.U_SubRatio;
            model.U_Project = udoChild.U_Project;
            model.U_AccCode = udoChild.U_AccCode;
            model.U_BaseType = udoChild.U_BaseType;
            model.U_BaseEntry = udoChild.U_BaseEntry;
            model.U_BaseLineNo = udoChild.U_BaseLineNo;
            model.U_RefLine = udoChild.U_RefLine;
            model.U_BaseRef = udoChild.U_BaseRef;
            model.U_OprCode = udoChild.U_OprCode;
            model.U_LineNum = udoChild.U_LineNum;

            // Hands the same row and model to the base-class helper once the fixed columns are
            // set; the picked and bin rows below get the same call.
            UDFsToModel(udoChild, model);


            // PickedItems is always a fresh list, empty when no filled picked row links to this
            // line, so the result never carries null here.
            model.PickedItems = new List<PickOrderPickedItems>();
            udo.PickedItems.Where(udoPickedItems => udoChild.U_LineNum == udoPickedItems.U_ReqItmLn && (udoPickedItems as IAdvancedUDOChildBean).IsRowFilled())
            .ToList()
            .ForEach(udoPickedItems =>
            {
                var pickedItems = new PickOrderPickedItems();
                // The entry is added before its fields are set; the list holds the reference, so
                // the later assignments still show in the result.
                model.PickedItems.Add(pickedItems);

                pickedItems.DocEntry = udoPickedItems.DocEntry;
                pickedItems.U_ItemCode = udoPickedItems.U_ItemCode;
                pickedItems.U_Revision = udoPickedItems.U_Revision;
                pickedItems.U_LicPlateItemCode = udoPickedItems.U_LicPlateItemCode;
                pickedItems.U_Issued = udoPickedItems.U_Issued;
                pickedItems.U_SnSysNumber = udoPickedItems.U_SnSysNumber;
                pickedItems.U_SnDistNumber = udoPickedItems.U_SnDistNumber;
                pickedItems.U_SnMnfNumber = udoPickedItems.U_SnMnfNumber;
                pickedItems.U_SnLotNumber = udoPickedItems.U_SnLotNumber;
                pickedItems.U_BnDistNumber = udoPickedItems.U_BnDistNumber;
                pickedItems.U_Quantity = udoPickedItems.U_Quantity;
                pickedItems.U_LplCode = udoPickedItems.U_LplCode;
                pickedItems.U_LplsPath = udoPickedItems.U_LplsPath;
                pickedItems.U_LineNum = udoPickedItems.U_LineNum;

                UDFsToModel(udoPickedItems, pickedItems);


                // Each picked item also gets a fresh, possibly empty BinAllocations list.
                pickedItems.BinAllocations = new List<PickOrderBinAllocations>();
                udo.BinAllocations.Where(udoBinAllocations => udoPickedItems.U_LineNum == udoBinAllocations.U_SnAndBnLine && (udoBinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoBinAllocations =>
                {
                    var binAllocations = new PickOrderBinAllocations();
                    pickedItems.BinAllocations.Add(binAllocations);

                    binAllocations.DocEntry = udoBinAllocations.DocEntry;
                    binAllocations.U_BinAbsEntry = udoBinAllocations.U_BinAbsEntry;
                    binAllocations.U_Quantity = udoBinAllocations.U_Quantity;
                    binAllocations.U_LineNum = udoBinAllocations.U_LineNum;

                    UDFsToModel(udoBinAllocations, binAllocations);
                });
            });


            return model;
        }

        /// <summary>
        /// Applies a model to an existing required line as a partial update. Only supplied scalar
        /// fields are written, and linked picked rows that are absent from the model are deleted.
        /// Model rows with U_LineNum 0 become new rows; any other value must match an existing row
        /// or a NotFoundException is thrown. Bin allocations follow the same rules one level down.
        /// </summary>
        public override IPickOrderRequiredItems Update(IPickOrderRequiredItems udoChild, PickOrderRequiredItems model)
        {
            // The parent is needed for the same reason as in ToModel.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;

            // A null model field leaves the bean value as it is, so this method cannot clear a
            // text field to null. The same rule holds for each nullable field below.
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

            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }

            // Numeric fields are nullable in the model. The cast runs only after HasValue, so it
            // cannot throw on a missing value, and a missing value keeps the stored quantity.
            if (model.U_PlannedQty.HasValue)
            {
                udoChild.U_PlannedQty = (double)model.U_PlannedQty;
            }

            if (model.U_PickedQty.HasValue)
            {
                udoChild.U_PickedQty = (double)model.U_PickedQty;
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

            // Integer references follow the same pattern: checked with HasValue, then unwrapped by
            // the cast.
            if (model.U_BaseEntry.HasValue)
            {
                udoChild.U_BaseEntry = (int)model.U_BaseEntry;
            }

            if (model.U_BaseLineNo.HasValue)
            {
                udoChild.U_BaseLineNo = (int)model.U_BaseLineNo;
            }

            if (model.U_RefLine.HasValue)
            {
                udoChild.U_RefLine = (int)model.U_RefLine;
            }

            if (model.U_BaseRef != null)
            {
                udoChild.U_BaseRef = model.U_BaseRef;
            }


            // Runs after the fixed columns and before any picked or bin row is touched, so it acts
            // on the required line itself.
            UDFsToUdo(udoChild, model, true);


            // A null list is treated as empty. With an empty list, every picked row linked to this
            // line fails the Any check below and is deleted.
            if (model.PickedItems == null)
            {
                model.PickedItems = new List<PickOrderPickedItems>();
            }

            // Childs holds every row of the picked-items table, including rows of other required
            // lines. The same sequence serves both the deletion pass and the lookup by U_LineNum
            // below.
            var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletes a picked row when it links to this required line and either no model entry
            // carries its U_LineNum or it is unfilled. Positions are collected by ToList before
            // any deletion and removed highest first, so if a deletion moves later rows, no
            // position still waiting is affected. For example, linked rows sit at positions 2 and
            // 5 and only the row at 5 is in the model: 2 is deleted and 5 is kept.
            pickedItemsMasterBean
            .Where(childBean => ((childBean as IPickOrderPickedItems).U_ReqItmLn == udoChild.U_LineNum &&
            (!model.PickedItems.Any(pickedItems => ((childBean as IPickOrderPickedItems).U_LineNum == pickedItems.U_LineNum)) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())))
            .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
            .OrderByDescending(i => i)
            .Select(i => i)
            .ToList()
            .ForEach(i =>
            {
                (udo.PickedItems as IUDOChildBean).DelRowAtPos(i);
            });


            // Model order decides the order in which new rows are appended.
            model.PickedItems.ForEach(pickedItems => 
            {
                // Holds the row being written: either the table bean itself when it points at a
                // new row, or the existing child found by line number.
                IPickOrderPickedItems pickedItemsItem = null;

                // U_LineNum 0 marks a row the model wants created; any other value names an
                // existing row.
                if (pickedItems.U_LineNum == 0)
                {
                    (udo.PickedItems as IUDOChildBean).SetCurrentLine((udo.PickedItems as IUDOChildBean).Count - 1);

                    // The cursor was moved to the last row. If that row is still unfilled it is
                    // reused; otherwise Add appends a row and the cursor moves onto it, so a
                    // filled row is never overwritten.
                    if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        (udo.PickedItems as IUDOChildBean).Add();
                        (udo.PickedItems as IUDOChildBean).SetCurrentLine((udo.PickedItems as IUDOChildBean).Count - 1);
                    }

                    // The table bean also stands for its current row, so writes through
                    // pickedItemsItem land on the row the cursor points at.
                    pickedItemsItem = udo.PickedItems;
                }
                else
                {
                    // The lookup searches the whole picked-items table without checking
                    // U_ReqItmLn. A row of another required line with this U_LineNum is found as
                    // well, and the U_ReqItmLn assignment below then links it to this line.
                    var child = pickedItemsMasterBean
                    .FirstOrDefault(childBean =>
                    {
                        return (childBean as IPickOrderPickedItems).U_LineNum == pickedItems.U_LineNum;
                    }) as IPickOrderPickedItems;
                    
                    if (child == null)
                    {
                        // For example, a model entry with U_LineNum 12 and no such row throws with
                        // a name ending in IPickOrderPickedItems.U_LineNum and the value 12.
                        // Writes and deletions already made by this call are not undone here.
                        throw new NotFoundException(typeof(IPickOrderPickedItems).FullName + "." + nameof(IPickOrderPickedItems.U_LineNum), $"{pickedItems.U_LineNum}");
                    }

                    pickedItemsItem = child;
                }

                // Set on both new and existing rows, so every picked row written here ends up
                // pointing at the required line being updated.
                pickedItemsItem.U_ReqItmLn = udoChild.U_LineNum;

                // Picked-row fields follow the same null and HasValue rules as the required line.
                // The cast to IPickOrderPickedItems matches the variable's declared type.
                if (pickedItems.U_ItemCode != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_ItemCode = pickedItems.U_ItemCode;
                }

                if (pickedItems.U_Revision != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Revision = pickedItems.U_Revision;
                }

                if (pickedItems.U_LicPlateItemCode.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LicPlateItemCode = (int)pickedItems.U_LicPlateItemCode;
                }

                if (pickedItems.U_Issued != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Issued = pickedItems.U_Issued;
                }

                if (pickedItems.U_SnSysNumber.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnSysNumber = (int)pickedItems.U_SnSysNumber;
                }

                if (pickedItems.U_SnDistNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnDistNumber = pickedItems.U_SnDistNumber;
                }

                if (pickedItems.U_SnMnfNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                }

                if (pickedItems.U_SnLotNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnLotNumber = pickedItems.U_SnLotNumber;
                }

                if (pickedItems.U_BnDistNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_BnDistNumber = pickedItems.U_BnDistNumber;
                }

                // An omitted quantity keeps the value already stored on the row.
                if (pickedItems.U_Quantity.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Quantity = (double)pickedItems.U_Quantity;
                }

                if (pickedItems.U_LplCode != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LplCode = pickedItems.U_LplCode;
                }

                if (pickedItems.U_LplsPath != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LplsPath = pickedItems.U_LplsPath;
                }


                // Runs for the picked row before its bin allocations are reconciled.
                UDFsToUdo(pickedItemsItem as IPickOrderPickedItems, pickedItems, true);


                // A null BinAllocations list counts as empty, so every bin allocation linked to
                // this picked row is deleted by the next pass.
                if (pickedItems.BinAllocations == null)
                {
                    pickedItems.BinAllocations = new List<PickOrderBinAllocations>();
                }

                // As with the picked-items table, Childs here holds the bin allocations of every
                // picked row.
                var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Uses the same deletion rule one level down. A bin row goes when it links to this
                // picked row's U_LineNum and either the model lacks its U_LineNum or it is
                // unfilled. For a newly added picked row, the line number is whatever the bean
                // holds at this point, because this method never assigns U_LineNum.
                binAllocationsMasterBean
                .Where(childBean => ((childBean as IPickOrderBinAllocations).U_SnAndBnLine == (pickedItemsItem as IUDOChildBean).U_LineNum &&
                (!pickedItems.BinAllocations.Any(binAllocations => ((childBean as IPickOrderBinAllocations).U_LineNum == binAllocations.U_LineNum)) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .Select(i => i)
                .ToList()
                .ForEach(i =>
                {
                    (udo.BinAllocations as IUDOChildBean).DelRowAtPos(i);
                });


                // Each model bin allocation is handled like a picked item: 0 creates a row, and
                // any other U_LineNum must already exist.
                pickedItems.BinAllocations.ForEach(binAllocations => 
                {
                    IPickOrderBinAllocations binAllocationsItem = null;

                    // Reuses an unfilled trailing bin row or appends one, exactly as for picked
                    // rows.
                    if (binAllocations.U_LineNum == 0)
                    {
                        (udo.BinAllocations as IUDOChildBean).SetCurrentLine((udo.BinAllocations as IUDOChildBean).Count - 1);

                        if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            (udo.BinAllocations as IUDOChildBean).Add();
                            (udo.BinAllocations as IUDOChildBean).SetCurrentLine((udo.BinAllocations as IUDOChildBean).Count - 1);
                        }

                        binAllocationsItem = udo.BinAllocations;
                    }
                    else
                    {
                        // Searches all bin rows by U_LineNum without checking U_SnAndBnLine; a
                        // match under another picked row is re-linked by the assignment below.
                        var child = binAllocationsMasterBean
                        .FirstOrDefault(childBean =>
                        {
                            return (childBean as IPickOrderBinAllocations).U_LineNum == binAllocations.U_LineNum;
                        }) as IPickOrderBinAllocations;

                        if (child == null)
                        {
                            // Throws with the bin table's line-number field name and the missing
                            // number; earlier writes stay in place.
                            throw new NotFoundException(typeof(IPickOrderBinAllocations).FullName + "." + nameof(IPickOrderBinAllocations.U_LineNum), $"{binAllocations.U_LineNum}");
                        }

                        binAllocationsItem = child;
                    }

                    // Links the bin row to the picked row's current U_LineNum, read through the
                    // IUDOChildBean view of either the cursor or the found child.
                    binAllocationsItem.U_SnAndBnLine = (pickedItemsItem as IUDOChildBean).U_LineNum;

                    // Bin fields follow the same HasValue rule, so an omitted value keeps the
                    // stored one.
                    if (binAllocations.U_BinAbsEntry.HasValue)
                    {
                        binAllocationsItem.U_BinAbsEntry = (int)binAllocations.U_BinAbsEntry;
                    }

                    if (binAllocations.U_Quantity.HasValue)
                    {
                        binAllocationsItem.U_Quantity = (double)binAllocations.U_Quantity;
                    }


                    UDFsToUdo(binAllocationsItem, binAllocations, true);
                });
            });


            // Returns the same bean it received; the changes are on it and on the parent's picked
            // and bin tables.
            return udoChild;
        }

        /// <summary>
        /// Writes a model onto a required line as new content. Scalar fields follow the same null
        /// rules as Update. However, every model picked item and bin allocation goes into a new or
        /// reused trailing row, the model's U_LineNum is never used to find a row, and no
        /// NotFoundException can arise.
        /// </summary>
        public override IPickOrderRequiredItems FillNew(IPickOrderRequiredItems udoChild, PickOrderRequiredItems model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;

            // Uses the same field-by-field rule as Update: null or missing values leave the bean's
            // current value.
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

            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }

            if (model.U_PlannedQty.HasValue)
            {
                udoChild.U_PlannedQty = (double)model.U_PlannedQty;
            }

            if (model.U_PickedQty.HasValue)
            {
                udoChild.U_PickedQty = (double)model.U_PickedQty;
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

            if (model.U_BaseEntry.HasValue)
            {
                udoChild.U_BaseEntry = (int)model.U_BaseEntry;
            }

            if (model.U_BaseLineNo.HasValue)
            {
                udoChild.U_BaseLineNo = (int)model.U_BaseLineNo;
            }

            if (model.U_RefLine.HasValue)
            {
                udoChild.U_RefLine = (int)model.U_RefLine;
            }

            if (model.U_BaseRef != null)
            {
                udoChild.U_BaseRef = model.U_BaseRef;
            }


            UDFsToUdo(udoChild, model, true);


            // A null PickedItems list is treated as empty. Whether old linked rows survive depends
            // only on WithDefauls below.
            if (model.PickedItems == null)
            {
                model.PickedItems = new List<PickOrderPickedItems>();
            }

            // Covers all picked rows of the parent; the deletion pass filters them to this
            // required line.
            var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Remove existing rows of this line unless defaults are kept
            if (!model.WithDefauls.Value)
            {
                // Unlike Update, every linked row is removed, filled or not and whatever its
                // U_LineNum. Positions are still listed first and deleted highest first.
                // WithDefauls.Value is read without a check, so the model must carry that setting.
                pickedItemsMasterBean
                .Where(childBean => ((childBean as IPickOrderPickedItems).U_ReqItmLn == udoChild.U_LineNum))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .Select(i => i)
                .ToList()
                .ForEach(i =>
                {
                    (udo.PickedItems as IUDOChildBean).DelRowAtPos(i);
                });
            }


            // Every model entry is written into the trailing row, in model order. Its U_LineNum is
            // not consulted, so the entry is never matched to an existing row.
            model.PickedItems.ForEach(pickedItems => 
            {
                (udo.PickedItems as IUDOChildBean).SetCurrentLine((udo.PickedItems as IUDOChildBean).Count - 1);

                // An unfilled trailing row is reused; a filled one triggers Add, so no existing
                // row is overwritten.
                if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                {
                    (udo.PickedItems as IUDOChildBean).Add();
                    (udo.PickedItems as IUDOChildBean).SetCurrentLine((udo.PickedItems as IUDOChildBean).Count - 1);
                }

                // pickedItemsItem is the table bean, so each write below goes to the cursor row.
                // The later reads of udo.PickedItems.U_LineNum also refer to the cursor row.
                var pickedItemsItem = udo.PickedItems;
                // Links the trailing row to this required line.
                pickedItemsItem.U_ReqItmLn = udoChild.U_LineNum;

                if (pickedItems.U_ItemCode != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_ItemCode = pickedItems.U_ItemCode;
                }

                if (pickedItems.U_Revision != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Revision = pickedItems.U_Revision;
                }

                if (pickedItems.U_LicPlateItemCode.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LicPlateItemCode = (int)pickedItems.U_LicPlateItemCode;
                }

                if (pickedItems.U_Issued != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Issued = pickedItems.U_Issued;
                }

                if (pickedItems.U_SnSysNumber.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnSysNumber = (int)pickedItems.U_SnSysNumber;
                }

                if (pickedItems.U_SnDistNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnDistNumber = pickedItems.U_SnDistNumber;
                }

                if (pickedItems.U_SnMnfNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                }

                if (pickedItems.U_SnLotNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnLotNumber = pickedItems.U_SnLotNumber;
                }

                if (pickedItems.U_BnDistNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_BnDistNumber = pickedItems.U_BnDistNumber;
                }

                if (pickedItems.U_Quantity.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Quantity = (double)pickedItems.U_Quantity;
                }

                if (pickedItems.U_LplCode != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LplCode = pickedItems.U_LplCode;
                }

                if (pickedItems.U_LplsPath != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LplsPath = pickedItems.U_LplsPath;
                }


                UDFsToUdo(pickedItemsItem as IPickOrderPickedItems, pickedItems, true);


                // A null BinAllocations list is treated as empty, and then no bin row is appended
                // for this picked row.
                if (pickedItems.BinAllocations == null)
                {
                    pickedItems.BinAllocations = new List<PickOrderBinAllocations>();
                }

                // Holds every bin row of the parent, across all picked rows.
                var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Remove existing rows of this line unless defaults are kept
                if (!pickedItems.WithDefauls.Value)
                {
                    // Removes bin rows linked to the row the picked-items cursor points at,
                    // identified by its U_LineNum. FillNew never assigns that line number, so the
                    // match uses whatever value the bean holds for that row.
                    binAllocationsMasterBean
                    .Where(childBean => ((childBean as IPickOrderBinAllocations).U_SnAndBnLine == udo.PickedItems.U_LineNum))
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .Select(i => i)
                    .ToList()
                    .ForEach(i =>
                    {
                        (udo.BinAllocations as IUDOChildBean).DelRowAtPos(i);
                    });
                }


                // Bin allocations are appended after their picked row, again in model order.
                pickedItems.BinAllocations.ForEach(binAllocations => 
                {
                    (udo.BinAllocations as IUDOChildBean).SetCurrentLine((udo.BinAllocations as IUDOChildBean).Count - 1);

                    // Applies the same reuse-or-Add step to the bin table.
                    if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        (udo.BinAllocations as IUDOChildBean).Add();
                        (udo.BinAllocations as IUDOChildBean).SetCurrentLine((udo.BinAllocations as IUDOChildBean).Count - 1);
                    }

                    var binAllocationsItem = udo.BinAllocations;
                    // Links each bin row to the cursor picked row through the same U_LineNum value
                    // that the deletion pass used.
                    binAllocationsItem.U_SnAndBnLine = udo.PickedItems.U_LineNum;

                    if (binAllocations.U_BinAbsEntry.HasValue)
                    {
                        binAllocationsItem.U_BinAbsEntry = (int)binAllocations.U_BinAbsEntry;
                    }

                    if (binAllocations.U_Quantity.HasValue)
                    {
                        binAllocationsItem.U_Quantity = (double)binAllocations.U_Quantity;
                    }


                    UDFsToUdo(binAllocationsItem, binAllocations, true);
                });
            });


            // Returns the received bean; the picked and bin rows were written on the parent's
            // tables.
            return udoChild;
        }

        /// <summary>
        /// Follows the same flow as FillNew, but also sets DocEntry and U_LineNum on the required
        /// line, picked rows and bin allocations through the string indexer. On the required line
        /// it also sets U_IssuedQty, U_SubRatio and U_OprCode the same way.
        /// </summary>
        protected override IPickOrderRequiredItems FillNewExtended(IPickOrderRequiredItems udoChild, PickOrderRequiredItems model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;

            // Indexer writes are unconditional: unlike the typed fields below, they are not
            // skipped when the model value is null, if the property allows null.
            udoChild["DocEntry"] = model.DocEntry;
            udoChild["U_IssuedQty"] = model.U_IssuedQty;
            udoChild["U_SubRatio"] = model.U_SubRatio;
            udoChild["U_OprCode"] = model.U_OprCode;
            // The U_ReqItmLn values assigned below read udoChild.U_LineNum after this write.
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

            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }

            if (model.U_PlannedQty.HasValue)
            {
                // Value unwraps the nullable the same way the cast does in FillNew.
                udoChild.U_PlannedQty = (double)model.U_PlannedQty.Value;
            }

            if (model.U_PickedQty.HasValue)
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

            if (model.U_BaseEntry.HasValue)
            {
                udoChild.U_BaseEntry = (int)model.U_BaseEntry.Value;
            }

            if (model.U_BaseLineNo.HasValue)
            {
                udoChild.U_BaseLineNo = (int)model.U_BaseLineNo.Value;
            }

            if (model.U_RefLine.HasValue)
            {
                udoChild.U_RefLine = (int)model.U_RefLine;
            }

            if (model.U_BaseRef != null)
            {
                udoChild.U_BaseRef = model.U_BaseRef;
            }


            UDFsToUdo(udoChild, model, true);


            // A null list counts as empty.
            if (model.PickedItems == null)
            {
                model.PickedItems = new List<PickOrderPickedItems>();
            }

            // Holds every picked row of the parent, across all required lines.
            var pickedItemsMasterBean = (udo.PickedItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Remove existing rows of this line unless defaults are kept
            if (!model.WithDefauls.Value)
            {
                // Without kept defaults, all rows linked to this required line are removed,
                // highest position first, before the model rows are written.
                pickedItemsMasterBean
                .Where(childBean => ((childBean as IPickOrderPickedItems).U_ReqItmLn == udoChild.U_LineNum))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .Select(i => i)
                .ToList()
                .ForEach(i =>
                {
                    (udo.PickedItems as IUDOChildBean).DelRowAtPos(i);
                });
            }


            // Each model entry lands in the trailing row as in FillNew; the entry's own U_LineNum
            // is then written onto that row.
            model.PickedItems.ForEach(pickedItems => 
            {
                (udo.PickedItems as IUDOChildBean).SetCurrentLine((udo.PickedItems as IUDOChildBean).Count - 1);

                if ((udo.PickedItems as IAdvancedUDOChildBean).IsRowFilled())
                {
                    (udo.PickedItems as IUDOChildBean).Add();
                    (udo.PickedItems as IUDOChildBean).SetCurrentLine((udo.PickedItems as IUDOChildBean).Count - 1);
                }

                var pickedItemsItem = udo.PickedItems;
                // DocEntry and U_LineNum come from the model through the indexer, so the row
                // carries the model's line number.
                pickedItemsItem["DocEntry"] = pickedItems.DocEntry;
                pickedItemsItem["U_LineNum"] = pickedItems.U_LineNum;

                // Links the row to the required line's U_LineNum, which the indexer write at the
                // top of this method set.
                pickedItemsItem.U_ReqItmLn = udoChild.U_LineNum;

                // The remaining picked fields keep the null and HasValue rules.
                if (pickedItems.U_ItemCode != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_ItemCode = pickedItems.U_ItemCode;
                }

                if (pickedItems.U_Revision != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Revision = pickedItems.U_Revision;
                }

                if (pickedItems.U_LicPlateItemCode.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LicPlateItemCode = (int)pickedItems.U_LicPlateItemCode;
                }

                if (pickedItems.U_Issued != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Issued = pickedItems.U_Issued;
                }

                if (pickedItems.U_SnSysNumber.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnSysNumber = (int)pickedItems.U_SnSysNumber;
                }

                if (pickedItems.U_SnDistNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnDistNumber = pickedItems.U_SnDistNumber;
                }

                if (pickedItems.U_SnMnfNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnMnfNumber = pickedItems.U_SnMnfNumber;
                }

                if (pickedItems.U_SnLotNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_SnLotNumber = pickedItems.U_SnLotNumber;
                }

                if (pickedItems.U_BnDistNumber != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_BnDistNumber = pickedItems.U_BnDistNumber;
                }

                if (pickedItems.U_Quantity.HasValue)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_Quantity = (double)pickedItems.U_Quantity;
                }

                if (pickedItems.U_LplCode != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LplCode = pickedItems.U_LplCode;
                }

                if (pickedItems.U_LplsPath != null)
                {
                    (pickedItemsItem as IPickOrderPickedItems).U_LplsPath = pickedItems.U_LplsPath;
                }


                UDFsToUdo(pickedItemsItem as IPickOrderPickedItems, pickedItems, true);


                // A null BinAllocations list counts as empty.
                if (pickedItems.BinAllocations == null)
                {
                    pickedItems.BinAllocations = new List<PickOrderBinAllocations>();
                }

                var binAllocationsMasterBean = (udo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Remove existing rows of this line unless defaults are kept
                if (!pickedItems.WithDefauls.Value)
                {
                    // The cursor row now carries the model's U_LineNum, so this removal targets
                    // bin rows linked to that number. For example, a picked entry with U_LineNum 4
                    // removes existing bins with U_SnAndBnLine 4 unless its WithDefauls value is
                    // true, and the bins below are then linked to 4.
                    binAllocationsMasterBean
                    .Where(childBean => ((childBean as IPickOrderBinAllocations).U_SnAndBnLine == udo.PickedItems.U_LineNum))
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .Select(i => i)
                    .ToList()
                    .ForEach(i =>
                    {
                        (udo.BinAllocations as IUDOChildBean).DelRowAtPos(i);
                    });
                }


                // Bin allocations are appended after their picked row, in model order.
                pickedItems.BinAllocations.ForEach(binAllocations => 
                {
                    (udo.BinAllocations as IUDOChildBean).SetCurrentLine((udo.BinAllocations as IUDOChildBean).Count - 1);

                    if ((udo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        (udo.BinAllocations as IUDOChildBean).Add();
                        (udo.BinAllocations as IUDOChildBean).SetCurrentLine((udo.BinAllocations as IUDOChildBean).Count - 1);
                    }

                    var binAllocationsItem = udo.BinAllocations;
                    // Bin rows also take DocEntry and U_LineNum from the model through the
                    // indexer.
                    binAllocationsItem["DocEntry"] = binAllocations.DocEntry;
                    binAllocationsItem["U_LineNum"] = binAllocations.U_LineNum;

                    // U_SnAndBnLine repeats the picked row's line number, read from the cursor.
                    binAllocationsItem.U_SnAndBnLine = udo.PickedItems.U_LineNum;

                    if (binAllocations.U_BinAbsEntry.HasValue)
                    {
                        binAllocationsItem.U_BinAbsEntry = (int)binAllocations.U_BinAbsEntry;
                    }

                    if (binAllocations.U_Quantity.HasValue)
                    {
                        binAllocationsItem.U_Quantity = (double)binAllocations.U_Quantity;
                    }


                    UDFsToUdo(binAllocationsItem, binAllocations, true);
                });
            });


            // Returns the received bean, now holding the model's values and numbering.
            return udoChild;
        }
    }
}
