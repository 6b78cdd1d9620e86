/*
 * Converts between an inventory register document object, made of a header and a child table of
 * lines, and a plain model, in both directions. ToModel copies the header, then runs UDFsToModel,
 * then copies only the lines whose rows are filled. Update, FillNew and FillNewExtended write the
 * model back into the document in the same order: header fields, then UDFsToUdo, then a trimmed
 * and rewritten lines table. Update matches lines by U_LineNum, FillNew appends every model line,
 * and FillNewExtended also writes system fields and line numbers through the string indexer.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.InventoryRegister;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.InventoryRegister
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InventoryRegister;

    public class InventoryRegisterSerializer : ProcessForceUdoBeanSerializer<InventoryRegister, IInventoryRegister>
    {
        public override InventoryRegister ToModel(IInventoryRegister udo)
        {
            var model = new InventoryRegister
            {
                DocEntry = udo.DocEntry,
                DocNum = udo.DocNum,
                Period = udo.Period,
                Instance = udo.Instance,
                Series = udo.Series,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                Status = udo.Status,
                U_PFVersion = udo.U_PFVersion,
                U_PFDBVersion = udo.U_PFDBVersion,
                U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.InventoryRegisterStatus?)(udo.U_Status),
                U_DocDate = udo.U_DocDate,
                U_TrgDocEnt = udo.U_TrgDocEnt,
                U_TrgDocTpe = udo.U_TrgDocTpe,
            };

            UDFsToModel(udo, model);

            model.Lines = new List<InventoryRegisterLines>();
            // Rows for which IsRowFilled is false are left out, so the model's Lines count can be
            // lower than the document's row count.
            udo.Lines.Where(udoLines => (udoLines as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoLines =>
            {
                var i = new InventoryRegisterLines
                {
                    U_ItemCode = udoLines.U_ItemCode,
                    U_Batch = udoLines.U_Batch,
                    U_Quantity = udoLines.U_Quantity,
                    U_LplCode = udoLines.U_LplCode,
                    U_WhsCode = udoLines.U_WhsCode,
                    U_LineNum = udoLines.U_LineNum,
                };
                model.Lines.Add(i);
                UDFsToModel(udoLines, i);
            });

            return model;
        }

        public override IInventoryRegister Update(IInventoryRegister udo, InventoryRegister model)
        {
            // A null model value means "keep the document's value", so a partial model patches the
            // header; a field cannot be cleared through these checks.
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Status != null)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.InventoryRegister.InventoryRegisterStatus)(model.U_Status.Value);
            if (model.U_DocDate != null)
                udo.U_DocDate = model.U_DocDate.Value;
            if (model.U_TrgDocEnt != null)
                udo.U_TrgDocEnt = model.U_TrgDocEnt.Value;
            if (model.U_TrgDocTpe != null)
                udo.U_TrgDocTpe = model.U_TrgDocTpe.Value;

            UDFsToUdo(udo, model, true);

            // A null Lines list is treated as empty, so the delete step below then removes every
            // existing row.
            if (model.Lines == null)
                model.Lines = new List<InventoryRegisterLines>();
            // udo.Lines is used both as a row cursor (SetCurrentLine, field setters) and as a
            // collection (Count, Add), while Childs enumerates every row for lookups and deletion.
            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;

            // Removes rows whose U_LineNum has no match in the model, and unfilled rows.
            // OrderByDescending buffers all positions before the first delete, and deleting from
            // the highest down keeps the remaining positions valid: with rows 1 and 3 to remove, 3
            // goes first, whereas removing 1 first would move the old row 4 to position 3.
            foreach (var line in linesMasterBean.Where(childBean => !model.Lines.Any(lines => (childBean as IInventoryRegisterLines).U_LineNum == lines.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Lines.DelRowAtPos(line);
            }

            model.Lines.ForEach(lines =>
            {
                IInventoryRegisterLines updatedLine = null;
                // A line number of 0 marks a new line: it reuses the last row if that row is
                // blank, and otherwise appends a fresh row and moves the cursor onto it.
                if (lines.U_LineNum == 0)
                {
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                    if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Lines.Add();
                        udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                    }
                    updatedLine = udo.Lines;
                }
                else
                {
                    // An existing line is found by its U_LineNum among the rows that survived the
                    // delete step. An unknown number throws, and any lines handled before it have
                    // already been written into the document.
                    updatedLine = linesMasterBean.FirstOrDefault(childBean => (childBean as IInventoryRegisterLines).U_LineNum == lines.U_LineNum) as IInventoryRegisterLines;
                    if (updatedLine == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.InventoryRegister.IInventoryRegisterLines.U_LineNum", $"{lines.U_LineNum}");
                    }
                }
                // The item code is written even when it is null, unlike the optional fields below.
                updatedLine.U_ItemCode = lines.U_ItemCode;
                if (lines.U_Batch != null)
                    updatedLine.U_Batch = lines.U_Batch;
                if (lines.U_Quantity != null)
                    updatedLine.U_Quantity = lines.U_Quantity.Value;
                if (lines.U_LplCode != null)
                    updatedLine.U_LplCode = lines.U_LplCode;
                if (lines.U_WhsCode != null)
                    updatedLine.U_WhsCode = lines.U_WhsCode;

                // The line's own user-defined fields go to the same row object that was just
                // filled.
                UDFsToUdo(updatedLine, lines, true);
            });
            return udo;
        }

        public override IInventoryRegister FillNew(IInventoryRegister udo, InventoryRegister model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Status != null)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.InventoryRegister.InventoryRegisterStatus)(model.U_Status.Value);
            if (model.U_DocDate != null)
                udo.U_DocDate = model.U_DocDate.Value;
            if (model.U_TrgDocEnt != null)
                udo.U_TrgDocEnt = model.U_TrgDocEnt.Value;
            if (model.U_TrgDocTpe != null)
                udo.U_TrgDocTpe = model.U_TrgDocTpe.Value;

            UDFsToUdo(udo, model, true);
            if (model.Lines == null)
                model.Lines = new List<InventoryRegisterLines>();

            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must have a value here. When it is false, every row already present,
            // such as default rows, is removed before the model lines are added. When it is true,
            // those rows stay and the model lines follow them.
            if (!model.WithDefauls.Value)
            { 
                foreach (var line in linesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Lines.DelRowAtPos(line);
                }
            }
            model.Lines.ForEach(lines =>
            {
                // Each model line goes into the last row if that row is still blank, and otherwise
                // into a newly added row. This way a single empty starting row is reused instead
                // of being left behind.
                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Lines.Add();
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                }
                // No U_LineNum is written in FillNew, so line numbering is left to the document
                // object.
                udo.Lines.U_ItemCode = lines.U_ItemCode;
                if (lines.U_Batch != null)
                    udo.Lines.U_Batch = lines.U_Batch;
                if (lines.U_Quantity != null)
                    udo.Lines.U_Quantity = lines.U_Quantity.Value;
                if (lines.U_LplCode != null)
                    udo.Lines.U_LplCode = lines.U_LplCode;
                if (lines.U_WhsCode != null)
                    udo.Lines.U_WhsCode = lines.U_WhsCode;
                UDFsToUdo(udo.Lines, lines, true);
            });
            return udo;
        }

        /// <summary>
        /// Same as FillNew, but the system header fields are also copied through the indexer, with
        /// no null checks, so the model's values replace whatever the new document held.
        /// </summary>
        protected override IInventoryRegister FillNewExtended(IInventoryRegister udo, InventoryRegister model)
        {
            udo["DocEntry"] = model.DocEntry;
            udo["DocNum"] = model.DocNum;
            udo["Period"] = model.Period;
            udo["Instance"] = model.Instance;
            udo["Series"] = model.Series;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Status != null)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.InventoryRegister.InventoryRegisterStatus)(model.U_Status.Value);
            if (model.U_DocDate != null)
                udo.U_DocDate = model.U_DocDate.Value;
            if (model.U_TrgDocEnt != null)
                udo.U_TrgDocEnt = model.U_TrgDocEnt.Value;
            if (model.U_TrgDocTpe != null)
                udo.U_TrgDocTpe = model.U_TrgDocTpe.Value;

            UDFsToUdo(udo, model, true);
            if (model.Lines == null)
                model.Lines = new List<InventoryRegisterLines>();

            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A null WithDefauls fails at this point before any line is written, though the header
            // fields above have already been set.
            if (!model.WithDefauls.Value)
            {
                foreach (var line in linesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Lines.DelRowAtPos(line);
                }
            }
            model.Lines.ForEach(lines =>
            {
                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Lines.Add();
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                }
                // Unlike FillNew, the model's line number is carried over onto each row, keeping
                // numbering that already exists in the source.
                udo.Lines["U_LineNum"] = lines.U_LineNum;
                udo.Lines.U_ItemCode = lines.U_ItemCode;
                if (lines.U_Batch != null)
                    udo.Lines.U_Batch = lines.U_Batch;
                if (lines.U_Quantity != null)
                    udo.Lines.U_Quantity = lines.U_Quantity.Value;
                if (lines.U_LplCode != null)
                    udo.Lines.U_LplCode = lines.U_LplCode;
                if (lines.U_WhsCode != null)
                    udo.Lines.U_WhsCode = lines.U_WhsCode;
                // The row cursor is still on the row just filled, so its user-defined fields are
                // written to the correct line.
                UDFsToUdo(udo.Lines, lines, true);
            });
            return udo;
        }
    }
}
