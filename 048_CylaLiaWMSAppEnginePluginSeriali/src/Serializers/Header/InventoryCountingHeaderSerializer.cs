/*
 * Converts between an inventory counting header business object, which holds two child row
 * collections (item definitions and multiple counters users), and a plain model with matching
 * properties and lists. ToModel copies header fields and copies only filled child rows into fresh
 * lists. Update, FillNew and FillNewExtended write back onto the udo, and skip any model field
 * that is null. Update matches child rows by U_LineNum: it deletes rows that have no match, edits
 * rows that match and appends rows whose U_LineNum is 0. FillNew and FillNewExtended append every
 * model row, and first clear the existing rows unless WithDefauls is true.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core2.Beans;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;
using CylaLia.WMS.AppEngine.Plugin.Models.Models.Header;
using InventoryCountingHeader = CylaLia.WMS.AppEngine.Plugin.Models.Models.Header.InventoryCountingHeader;
using InventoryCountingItemDefinition = CylaLia.WMS.AppEngine.Plugin.Models.Models.Header.InventoryCountingItemDefinition;
using InventoryCountingMultipleCounters = CylaLia.WMS.AppEngine.Plugin.Models.Models.Header.InventoryCountingMultipleCounters;

namespace CylaLia.WMS.AppEngine.Plugin.Serializers.Serializers.Header
{
    /// <summary>
    /// Each child collection on the udo acts as a cursor: its properties read and write whichever
    /// row is current, which is why the code calls SetCurrentLine before it writes any fields.
    /// </summary>
    public class InventoryCountingHeaderSerializer : UdoBeanSerializer<InventoryCountingHeader, IInventoryCountingHeader>
    {
        /// <summary>
        /// Builds a new model from the udo without changing the udo; header fields are copied as
        /// they are, nulls included.
        /// </summary>
        public override InventoryCountingHeader ToModel(IInventoryCountingHeader udo)
        {
            var model = new InventoryCountingHeader {
                Code = udo.Code, Name = udo.Name,
                U_Status = udo.U_Status,
                U_CountDate = udo.U_CountDate,
                U_CountTime = udo.U_CountTime,
                U_MultiCounters = udo.U_MultiCounters,
                U_DefaultEmployee = udo.U_DefaultEmployee,
                U_DefEmployeeName = udo.U_DefEmployeeName,
                U_RestrictedAccess = udo.U_RestrictedAccess,
                U_Remarks = udo.U_Remarks
            };
            // UDFsToModel runs on the header and later on each child item, so every model object
            // it produces gets the same treatment.
            UDFsToModel(udo, model);
            // The list is always created, so a header with no filled rows gives an empty list
            // rather than null.
            model.ItemDefinitions = new List<InventoryCountingItemDefinition>();
            // Rows that are not filled are skipped, for example an empty trailing row, so the
            // model holds only real lines; ToList is needed because ForEach is a List method.
            udo.ItemDefinitions.Where(udoItemDefinitions => (udoItemDefinitions as IAdvancedUDOChildBean).IsRowFilled())
                .ToList().ForEach(delegate(IInventoryCountingItemDefinition udoItemDefinitions)
                {
                    // U_LineNum is read through the IUDOChildBean cast, and Update later uses it
                    // to find this row again.
                    var item = new InventoryCountingItemDefinition {
                        U_ItemCodeFrom = udoItemDefinitions.U_ItemCodeFrom,
                        U_ItemCodeTo = udoItemDefinitions.U_ItemCodeTo,
                        U_ItmsGrpCod = udoItemDefinitions.U_ItmsGrpCod,
                        U_WhsCode = udoItemDefinitions.U_WhsCode,
                        U_BinCodeFrom = udoItemDefinitions.U_BinCodeFrom,
                        U_BinCodeTo = udoItemDefinitions.U_BinCodeTo,
                        U_ExcludeWithZeroQ = udoItemDefinitions.U_ExcludeWithZeroQ,
                        U_FreezeItem = udoItemDefinitions.U_FreezeItem,
                        U_Deleted = udoItemDefinitions.U_Deleted,
                        U_LineNum = ((IUDOChildBean)udoItemDefinitions).U_LineNum
                    };
                    // The item is added before UDFsToModel runs on it; since it is a reference,
                    // the list sees whatever that call sets.
                    model.ItemDefinitions.Add(item);
                    UDFsToModel(udoItemDefinitions, item);
                });
            // Same pattern as the item definitions: a list that is never null, holding only filled
            // rows.
            model.MultipleCountersUsers = new List<InventoryCountingMultipleCounters>();
            udo.MultipleCountersUsers.Where(udoMultipleCountersUsers => (udoMultipleCountersUsers as IAdvancedUDOChildBean).IsRowFilled())
                .ToList().ForEach(delegate(IInventoryCountingMultipleCounters udoMultipleCountersUsers)
                {
                    // Each counter row carries its U_LineNum so that Update can match it later.
                    var item = new InventoryCountingMultipleCounters {
                        U_UserCode = udoMultipleCountersUsers.U_UserCode,
                        U_Deleted = udoMultipleCountersUsers.U_Deleted,
                        U_LineNum = ((IUDOChildBean)udoMultipleCountersUsers).U_LineNum
                    };
                    model.MultipleCountersUsers.Add(item);
                    UDFsToModel(udoMultipleCountersUsers, item);
                });
            return model;
        }

        /// <summary>
        /// Applies a partial update: a null header field in the model leaves the udo value as it
        /// is, while child collections are replaced to match the model lists.
        /// </summary>
        public override IInventoryCountingHeader Update(IInventoryCountingHeader udo, InventoryCountingHeader model)
        {
            if (model.Name != null) udo.Name = model.Name;
            // Nullable model fields are unwrapped with Value only after the null check, so a
            // missing status never overwrites the stored one.
            if (model.U_Status != null) udo.U_Status = model.U_Status.Value;
            if (model.U_CountDate != null) udo.U_CountDate = model.U_CountDate.Value;
            if (model.U_CountTime != null) udo.U_CountTime = model.U_CountTime.Value;
            if (model.U_MultiCounters != null) udo.U_MultiCounters = model.U_MultiCounters;
            if (model.U_DefaultEmployee != null) udo.U_DefaultEmployee = model.U_DefaultEmployee.Value;
            if (model.U_DefEmployeeName != null) udo.U_DefEmployeeName = model.U_DefEmployeeName;
            if (model.U_RestrictedAccess != null) udo.U_RestrictedAccess = model.U_RestrictedAccess;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            // Header fields from UDFsToUdo are applied before any child rows are touched.
            UDFsToUdo(udo, model, true);
            // A null list is treated as empty, so every existing item definition row then fails
            // the match below and is deleted.
            if (model.ItemDefinitions == null)
            {
                model.ItemDefinitions = new List<InventoryCountingItemDefinition>();
            }
            // Childs holds all rows of the collection; the same sequence serves both the delete
            // pass and the lookup of rows to edit.
            var itemDefinitionsMasterBean = (udo.ItemDefinitions as IAdvancedUDOChildBean).IMasterBean.Childs;
            var filledIds = itemDefinitionsMasterBean
                .Where(childBean => !model.ItemDefinitions.Any(itemDefinitions =>
                    ((IUDOChildBean)(childBean as IInventoryCountingItemDefinition)).U_LineNum == itemDefinitions.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
            // Positions are deleted highest first, so each deletion leaves lower positions valid.
            // For positions 1 and 3, deleting 3 first keeps 1 correct, while deleting 1 first
            // would move the old 3 to 2. OrderByDescending reads the whole source before it yields
            // anything, so the positions are fixed before any row is deleted.
            foreach (var id in filledIds)
            {
                ((IUDOChildBean)udo.ItemDefinitions).DelRowAtPos(id);
            }
            // Model rows are handled in list order; new rows are appended in that same order.
            model.ItemDefinitions.ForEach(delegate(InventoryCountingItemDefinition itemDefinitions)
            {
                // This variable ends up holding either the cursor collection, for a new row, or
                // the matched existing child bean.
                IInventoryCountingItemDefinition updateItemDefinitions = null;
                // U_LineNum 0 marks a new row. The code moves to the last row and reuses it if it
                // is empty; otherwise it adds a row and moves to that one, so no blank row is left
                // between real ones.
                if (itemDefinitions.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.ItemDefinitions).SetCurrentLine(((IUDOChildBean)udo.ItemDefinitions).Count - 1);
                    if ((udo.ItemDefinitions as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.ItemDefinitions).Add();
                        ((IUDOChildBean)udo.ItemDefinitions).SetCurrentLine(((IUDOChildBean)udo.ItemDefinitions).Count - 1);
                    }
                    // For a new row, the collection itself is the target, since its properties now
                    // write to the current, newly positioned line.
                    updateItemDefinitions = udo.ItemDefinitions;
                }
                else
                {
                    // For a non-zero U_LineNum, the row with the same number is looked up among
                    // the children; changing its fields edits that row directly, without moving
                    // the cursor.
                    updateItemDefinitions = itemDefinitionsMasterBean.FirstOrDefault(childBean =>
                        ((IUDOChildBean)(childBean as IInventoryCountingItemDefinition)).U_LineNum == itemDefinitions.U_LineNum) as
                        IInventoryCountingItemDefinition;
                    // An unknown line number stops the whole update with NotFoundException, and
                    // the exception carries the line number as text; header changes made above are
                    // not rolled back here.
                    if (updateItemDefinitions == null) throw new NotFoundException(
                        "CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingItemDefinition.U_LineNum",
                        $"{itemDefinitions.U_LineNum}");
                }
                // Only non-null row fields are written, so a row sent with just U_Deleted set
                // changes only that flag on an existing line.
                if (itemDefinitions.U_ItemCodeFrom != null) updateItemDefinitions.U_ItemCodeFrom = itemDefinitions.U_ItemCodeFrom;
                if (itemDefinitions.U_ItemCodeTo != null) updateItemDefinitions.U_ItemCodeTo = itemDefinitions.U_ItemCodeTo;
                // The group code is nullable in the model, so its value is unwrapped only after
                // the null check.
                if (itemDefinitions.U_ItmsGrpCod != null) updateItemDefinitions.U_ItmsGrpCod = itemDefinitions.U_ItmsGrpCod.Value;
                if (itemDefinitions.U_WhsCode != null) updateItemDefinitions.U_WhsCode = itemDefinitions.U_WhsCode;
                if (itemDefinitions.U_BinCodeFrom != null) updateItemDefinitions.U_BinCodeFrom = itemDefinitions.U_BinCodeFrom;
                if (itemDefinitions.U_BinCodeTo != null) updateItemDefinitions.U_BinCodeTo = itemDefinitions.U_BinCodeTo;
                if (itemDefinitions.U_ExcludeWithZeroQ != null) updateItemDefinitions.U_ExcludeWithZeroQ = itemDefinitions.U_ExcludeWithZeroQ;
                if (itemDefinitions.U_FreezeItem != null) updateItemDefinitions.U_FreezeItem = itemDefinitions.U_FreezeItem;
                if (itemDefinitions.U_Deleted != null) updateItemDefinitions.U_Deleted = itemDefinitions.U_Deleted;
                // Row UDFsToUdo runs on the same target after the known fields are copied.
                UDFsToUdo(updateItemDefinitions, itemDefinitions, true);
            });
            // Same null-as-empty rule as for item definitions: a null list deletes all existing
            // counter rows.
            if (model.MultipleCountersUsers == null)
            {
                model.MultipleCountersUsers = new List<InventoryCountingMultipleCounters>();
            }
            // All counter rows are read once here and used by both the delete pass and the match
            // by line number below.
            var multipleCountersUsersMasterBean = (udo.MultipleCountersUsers as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same selection as above: positions of unmatched or unfilled counter rows, sorted
            // highest first.
            filledIds = multipleCountersUsersMasterBean
                .Where(childBean => !model.MultipleCountersUsers.Any(multipleCountersUsers =>
                    ((IUDOChildBean)(childBean as IInventoryCountingMultipleCounters)).U_LineNum == multipleCountersUsers.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
            // Deleting in descending order keeps the remaining positions valid while rows are
            // removed.
            foreach (var id in filledIds)
            {
                ((IUDOChildBean)udo.MultipleCountersUsers).DelRowAtPos(id);
            }
            // Each model counter row either appends a new line (U_LineNum 0) or edits the matching
            // existing line.
            model.MultipleCountersUsers.ForEach(delegate(InventoryCountingMultipleCounters multipleCountersUsers)
            {
                // Holds either the positioned cursor collection or the matched existing counter
                // row.
                IInventoryCountingMultipleCounters updateMultipleCountersUsers = null;
                // Moves to the last row; it is reused if empty, otherwise a row is added and
                // becomes current.
                if (multipleCountersUsers.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.MultipleCountersUsers).SetCurrentLine(((IUDOChildBean)udo.MultipleCountersUsers).Count - 1);
                    if ((udo.MultipleCountersUsers as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.MultipleCountersUsers).Add();
                        ((IUDOChildBean)udo.MultipleCountersUsers).SetCurrentLine(((IUDOChildBean)udo.MultipleCountersUsers).Count - 1);
                    }
                    // The collection itself is the write target, pointing at the positioned line.
                    updateMultipleCountersUsers = udo.MultipleCountersUsers;
                }
                else
                {
                    // Finds the existing counter row whose U_LineNum equals the model's.
                    updateMultipleCountersUsers = multipleCountersUsersMasterBean.FirstOrDefault(childBean =>
                        ((IUDOChildBean)(childBean as IInventoryCountingMultipleCounters)).U_LineNum == multipleCountersUsers.U_LineNum) as
                        IInventoryCountingMultipleCounters;
                    // A line number with no matching row aborts the update with NotFoundException.
                    if (updateMultipleCountersUsers == null) throw new NotFoundException(
                        "CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingMultipleCounters.U_LineNum",
                        $"{multipleCountersUsers.U_LineNum}");
                }
                // Only non-null counter fields overwrite stored values.
                if (multipleCountersUsers.U_UserCode != null) updateMultipleCountersUsers.U_UserCode = multipleCountersUsers.U_UserCode;
                if (multipleCountersUsers.U_Deleted != null) updateMultipleCountersUsers.U_Deleted = multipleCountersUsers.U_Deleted;
                // Row UDFsToUdo runs on the same row that was just edited.
                UDFsToUdo(updateMultipleCountersUsers, multipleCountersUsers, true);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new udo; unlike Update, it ignores the model's U_LineNum and appends every model
        /// row in order.
        /// </summary>
        public override IInventoryCountingHeader FillNew(IInventoryCountingHeader udo, InventoryCountingHeader model)
        {
            // Header fields follow the same null-skipping copy as in Update.
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Status != null) udo.U_Status = model.U_Status.Value;
            if (model.U_CountDate != null) udo.U_CountDate = model.U_CountDate.Value;
            if (model.U_CountTime != null) udo.U_CountTime = model.U_CountTime.Value;
            if (model.U_MultiCounters != null) udo.U_MultiCounters = model.U_MultiCounters;
            if (model.U_DefaultEmployee != null) udo.U_DefaultEmployee = model.U_DefaultEmployee.Value;
            if (model.U_DefEmployeeName != null) udo.U_DefEmployeeName = model.U_DefEmployeeName;
            if (model.U_RestrictedAccess != null) udo.U_RestrictedAccess = model.U_RestrictedAccess;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            // UDFsToUdo runs on the header before any child rows are handled.
            UDFsToUdo(udo, model, true);
            // A null list becomes empty, so no item definition rows are appended.
            if (model.ItemDefinitions == null)
            {
                model.ItemDefinitions = new List<InventoryCountingItemDefinition>();
            }
            // Used here only to collect the positions of existing rows for deletion.
            var itemDefinitionsMasterBean = (udo.ItemDefinitions as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must have a value, or Value throws InvalidOperationException. When it is
            // false, every existing row is removed; when it is true, existing rows stay and model
            // rows are added after them.
            if (!model.WithDefauls.Value)
            {
                // All positions are taken with no filter and deleted highest first, so each one
                // stays valid.
                var filledIds = itemDefinitionsMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
                foreach (var id in filledIds)
                {
                    ((IUDOChildBean)udo.ItemDefinitions).DelRowAtPos(id);
                }
            }
            // Each model row becomes a new line at the end of the collection.
            model.ItemDefinitions.ForEach(delegate(InventoryCountingItemDefinition itemDefinitions)
            {
                ((IUDOChildBean)udo.ItemDefinitions).SetCurrentLine(((IUDOChildBean)udo.ItemDefinitions).Count - 1);
                // The last row is reused if empty; otherwise a new row is added and made current
                // before its fields are written.
                if ((udo.ItemDefinitions as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.ItemDefinitions).Add();
                    ((IUDOChildBean)udo.ItemDefinitions).SetCurrentLine(((IUDOChildBean)udo.ItemDefinitions).Count - 1);
                }
                // Writes go through the collection cursor, which points at the line positioned
                // just above.
                if (itemDefinitions.U_ItemCodeFrom != null) udo.ItemDefinitions.U_ItemCodeFrom = itemDefinitions.U_ItemCodeFrom;
                if (itemDefinitions.U_ItemCodeTo != null) udo.ItemDefinitions.U_ItemCodeTo = itemDefinitions.U_ItemCodeTo;
                // Unwrapped only when present, so a missing group code leaves the row's default.
                if (itemDefinitions.U_ItmsGrpCod != null) udo.ItemDefinitions.U_ItmsGrpCod = itemDefinitions.U_ItmsGrpCod.Value;
                if (itemDefinitions.U_WhsCode != null) udo.ItemDefinitions.U_WhsCode = itemDefinitions.U_WhsCode;
                if (itemDefinitions.U_BinCodeFrom != null) udo.ItemDefinitions.U_BinCodeFrom = itemDefinitions.U_BinCodeFrom;
                if (itemDefinitions.U_BinCodeTo != null) udo.ItemDefinitions.U_BinCodeTo = itemDefinitions.U_BinCodeTo;
                if (itemDefinitions.U_ExcludeWithZeroQ != null) udo.ItemDefinitions.U_ExcludeWithZeroQ = itemDefinitions.U_ExcludeWithZeroQ;
                if (itemDefinitions.U_FreezeItem != null) udo.ItemDefinitions.U_FreezeItem = itemDefinitions.U_FreezeItem;
                if (itemDefinitions.U_Deleted != null) udo.ItemDefinitions.U_Deleted = itemDefinitions.U_Deleted;
                // Row UDFsToUdo is applied to the current line after the known fields.
                UDFsToUdo(udo.ItemDefinitions, itemDefinitions, true);
            });
            // A null list becomes empty, so no counter rows are appended.
            if (model.MultipleCountersUsers == null)
            {
                model.MultipleCountersUsers = new List<InventoryCountingMultipleCounters>();
            }
            // Used only for collecting the positions of existing counter rows.
            var multipleCountersUsersMasterBean = (udo.MultipleCountersUsers as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same WithDefauls rule: it must have a value, and false clears all existing counter
            // rows first.
            if (!model.WithDefauls.Value)
            {
                // Positions are sorted highest first so that each deletion keeps the lower ones
                // valid.
                var filledIds = multipleCountersUsersMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
                foreach (var id in filledIds)
                {
                    ((IUDOChildBean)udo.MultipleCountersUsers).DelRowAtPos(id);
                }
            }
            // Each model counter row is appended after any kept rows, whatever its U_LineNum.
            model.MultipleCountersUsers.ForEach(delegate(InventoryCountingMultipleCounters multipleCountersUsers)
            {
                ((IUDOChildBean)udo.MultipleCountersUsers).SetCurrentLine(((IUDOChildBean)udo.MultipleCountersUsers).Count - 1);
                // Reuses an empty last row, else adds one and moves to it.
                if ((udo.MultipleCountersUsers as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.MultipleCountersUsers).Add();
                    ((IUDOChildBean)udo.MultipleCountersUsers).SetCurrentLine(((IUDOChildBean)udo.MultipleCountersUsers).Count - 1);
                }
                // Only non-null counter fields are written to the current line.
                if (multipleCountersUsers.U_UserCode != null) udo.MultipleCountersUsers.U_UserCode = multipleCountersUsers.U_UserCode;
                if (multipleCountersUsers.U_Deleted != null) udo.MultipleCountersUsers.U_Deleted = multipleCountersUsers.U_Deleted;
                // Row UDFsToUdo runs on the current counter line.
                UDFsToUdo(udo.MultipleCountersUsers, multipleCountersUsers, true);
            });
            return udo;
        }

        /// <summary>
        /// Like FillNew, but Code is also set through the indexer, and each appended row gets the
        /// model's U_LineNum, including 0.
        /// </summary>
        protected override IInventoryCountingHeader FillNewExtended(
            IInventoryCountingHeader udo, InventoryCountingHeader model)
        {
            ((IUDOBean)udo)["Code"] = model.Code;
            // Header fields are copied after Code, with the same null-skipping rule.
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Status != null) udo.U_Status = model.U_Status.Value;
            if (model.U_CountDate != null) udo.U_CountDate = model.U_CountDate.Value;
            if (model.U_CountTime != null) udo.U_CountTime = model.U_CountTime.Value;
            if (model.U_MultiCounters != null) udo.U_MultiCounters = model.U_MultiCounters;
            if (model.U_DefaultEmployee != null) udo.U_DefaultEmployee = model.U_DefaultEmployee.Value;
            if (model.U_DefEmployeeName != null) udo.U_DefEmployeeName = model.U_DefEmployeeName;
            if (model.U_RestrictedAccess != null) udo.U_RestrictedAccess = model.U_RestrictedAccess;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            // Header UDFsToUdo runs before the child rows.
            UDFsToUdo(udo, model, true);
            // A null list becomes empty, so no item rows are appended.
            if (model.ItemDefinitions == null)
            {
                model.ItemDefinitions = new List<InventoryCountingItemDefinition>();
            }
            // Read only to collect positions for the optional clear.
            var itemDefinitionsMasterBean = (udo.ItemDefinitions as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must be set. False removes all existing rows, highest position first.
            if (!model.WithDefauls.Value)
            {
                // All positions are deleted with no filter, highest first.
                var filledIds = itemDefinitionsMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
                foreach (var id in filledIds)
                {
                    ((IUDOChildBean)udo.ItemDefinitions).DelRowAtPos(id);
                }
            }
            // Each model row is appended, and then the model's U_LineNum is written onto that line
            // through the indexer.
            model.ItemDefinitions.ForEach(delegate(InventoryCountingItemDefinition itemDefinitions)
            {
                ((IUDOChildBean)udo.ItemDefinitions).SetCurrentLine(((IUDOChildBean)udo.ItemDefinitions).Count - 1);
                // The last line is reused if empty; otherwise a new line is added. U_LineNum is
                // then set on whichever line is current.
                if ((udo.ItemDefinitions as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.ItemDefinitions).Add();
                    ((IUDOChildBean)udo.ItemDefinitions).SetCurrentLine(((IUDOChildBean)udo.ItemDefinitions).Count - 1);
                }
                ((IUDOChildBean)udo.ItemDefinitions)["U_LineNum"] = itemDefinitions.U_LineNum;
                // The remaining item fields are copied only when non-null, just as in FillNew.
                if (itemDefinitions.U_ItemCodeFrom != null) udo.ItemDefinitions.U_ItemCodeFrom = itemDefinitions.U_ItemCodeFrom;
                if (itemDefinitions.U_ItemCodeTo != null) udo.ItemDefinitions.U_ItemCodeTo = itemDefinitions.U_ItemCodeTo;
                // Unwrapped only after the null check.
                if (itemDefinitions.U_ItmsGrpCod != null) udo.ItemDefinitions.U_ItmsGrpCod = itemDefinitions.U_ItmsGrpCod.Value;
                if (itemDefinitions.U_WhsCode != null) udo.ItemDefinitions.U_WhsCode = itemDefinitions.U_WhsCode;
                if (itemDefinitions.U_BinCodeFrom != null) udo.ItemDefinitions.U_BinCodeFrom = itemDefinitions.U_BinCodeFrom;
                if (itemDefinitions.U_BinCodeTo != null) udo.ItemDefinitions.U_BinCodeTo = itemDefinitions.U_BinCodeTo;
                if (itemDefinitions.U_ExcludeWithZeroQ != null) udo.ItemDefinitions.U_ExcludeWithZeroQ = itemDefinitions.U_ExcludeWithZeroQ;
                if (itemDefinitions.U_FreezeItem != null) udo.ItemDefinitions.U_FreezeItem = itemDefinitions.U_FreezeItem;
                if (itemDefinitions.U_Deleted != null) udo.ItemDefinitions.U_Deleted = itemDefinitions.U_Deleted;
                // Row UDFsToUdo runs after the line number and the fields are set.
                UDFsToUdo(udo.ItemDefinitions, itemDefinitions, true);
            });
            // A null list becomes empty, so no counter rows are appended.
            if (model.MultipleCountersUsers == null)
            {
                model.MultipleCountersUsers = new List<InventoryCountingMultipleCounters>();
            }
            // Read once to find the positions of existing counter rows.
            var multipleCountersUsersMasterBean = (udo.MultipleCountersUsers as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same WithDefauls precondition and clearing as for item definitions.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted highest first so the rest stay valid.
                var filledIds = multipleCountersUsersMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
                foreach (var id in filledIds)
                {
                    ((IUDOChildBean)udo.MultipleCountersUsers).DelRowAtPos(id);
                }
            }
            // Each counter row is appended and keeps the model's U_LineNum through the indexer.
            model.MultipleCountersUsers.ForEach(delegate(InventoryCountingMultipleCounters multipleCountersUsers)
            {
                ((IUDOChildBean)udo.MultipleCountersUsers).SetCurrentLine(((IUDOChildBean)udo.MultipleCountersUsers).Count - 1);
                // Positions the cursor on an empty last line, adding one if the last line is
                // filled.
                if ((udo.MultipleCountersUsers as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.MultipleCountersUsers).Add();
                    ((IUDOChildBean)udo.MultipleCountersUsers).SetCurrentLine(((IUDOChildBean)udo.MultipleCountersUsers).Count - 1);
                }
                ((IUDOChildBean)udo.MultipleCountersUsers)["U_LineNum"] = multipleCountersUsers.U_LineNum;
                // Only non-null counter fields are copied onto the current line.
                if (multipleCountersUsers.U_UserCode != null) udo.MultipleCountersUsers.U_UserCode = multipleCountersUsers.U_UserCode;
                if (multipleCountersUsers.U_Deleted != null) udo.MultipleCountersUsers.U_Deleted = multipleCountersUsers.U_Deleted;
                // Row UDFsToUdo runs on the current counter line last.
                UDFsToUdo(udo.MultipleCountersUsers, multipleCountersUsers, true);
            });
            // Returns the same udo it was given, now filled in place.
            return udo;
        }
    }
}
