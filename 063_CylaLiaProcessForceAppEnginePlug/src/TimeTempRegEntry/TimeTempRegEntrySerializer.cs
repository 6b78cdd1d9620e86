/*
 * Converts a time-registration UDO, which has header fields and two child row collections named
 * Lines and Materials, to and from a plain model. ToModel copies the header and only the filled
 * child rows, and keeps each row's U_LineNum. Update writes the non-null model values onto an
 * existing UDO. It deletes the child rows that the model no longer lists, edits the rows whose
 * line numbers match, and appends a row for each model entry numbered 0. FillNew and
 * FillNewExtended always append child rows, after first clearing the existing rows when
 * WithDefauls is false. Child rows work through a cursor: SetCurrentLine picks the row, and the
 * typed properties on udo.Lines or udo.Materials then read and write that row.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TimeTempRegEntry
{
    /// <summary>
    /// Serializer for one UDO type. All four overrides follow the same header-then-children order:
    /// fixed fields first, then the base-class UDF step, then Lines, then Materials.
    /// </summary>
    public class TimeTempRegEntrySerializer : ProcessForceUdoBeanSerializer<Models.Models.TimeTempRegEntry.TimeTempRegEntry, ITimeTempRegEntry>
    {
        /// <summary>
        /// Builds a fresh model from the UDO. Header fields are copied as-is, and each child list
        /// is rebuilt from scratch, so the result holds no state from earlier calls.
        /// </summary>
        public override Models.Models.TimeTempRegEntry.TimeTempRegEntry ToModel(ITimeTempRegEntry udo)
        {
            var model = new Models.Models.TimeTempRegEntry.TimeTempRegEntry();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_BaseEntry = udo.U_BaseEntry;
            model.U_BaseNum = udo.U_BaseNum;
            model.U_DocDate = udo.U_DocDate;
            model.U_RscCode = udo.U_RscCode;
            model.U_RscLine = udo.U_RscLine;
            model.U_Status = udo.U_Status;
            model.U_OprCode = udo.U_OprCode;
            model.U_OprName = udo.U_OprName;
            model.U_OprSequence = udo.U_OprSequence;
            model.U_EmplID = udo.U_EmplID;
            model.U_ParentCode = udo.U_ParentCode;
            model.U_LabourCode = udo.U_LabourCode;
            model.U_Remark = udo.U_Remark;



            // The base-class UDF copy runs after the fixed fields. The same call is repeated for
            // every child row further down.
            UDFsToModel(udo, model);
            model.Lines = new List<TimeTempRegLines>();
            // Rows where IsRowFilled is false are skipped, so an empty placeholder row on the UDO
            // never shows up in model.Lines. ToList materializes the filtered rows so that
            // List.ForEach can run over them.
            udo.Lines.Where(udoLines => ((IAdvancedUDOChildBean) udoLines).IsRowFilled()).ToList().ForEach(udoLines =>
            {
                var lines = new TimeTempRegLines();
                model.Lines.Add(lines);
                lines.U_StartDate = udoLines.U_StartDate;
                lines.U_EndDate = udoLines.U_EndDate;
                lines.U_StartTime = udoLines.U_StartTime;
                lines.U_EndTime = udoLines.U_EndTime;
                lines.U_Type = udoLines.U_Type;
                // U_LineNum is read through the IUDOChildBean view of the row. This number is the
                // key that Update later uses to find the row again, so a model sent back unchanged
                // maps each entry to its original row.
                lines.U_LineNum = ((IUDOChildBean) udoLines).U_LineNum;
                UDFsToModel(udoLines, lines);
            });
            model.Materials = new List<TimeTempMaterials>();
            // Materials use the same filtering and mapping as Lines, including the skip of
            // unfilled rows.
            udo.Materials.Where(udoMaterials => ((IAdvancedUDOChildBean) udoMaterials).IsRowFilled()).ToList().ForEach(udoMaterials =>
            {
                var materials = new TimeTempMaterials();
                model.Materials.Add(materials);
                materials.U_DocType = udoMaterials.U_DocType;
                materials.U_TargetEntry = udoMaterials.U_TargetEntry;
                materials.U_TargetNumber = udoMaterials.U_TargetNumber;
                materials.U_LineNum = ((IUDOChildBean) udoMaterials).U_LineNum;
                UDFsToModel(udoMaterials, materials);
            });


            return model;
        }

        /// <summary>
        /// Applies the model to an existing UDO as a partial update. A null header or row field
        /// leaves the UDO value untouched, while a non-null nullable value is unwrapped with a
        /// cast. Child rows are reconciled by U_LineNum rather than by position.
        /// </summary>
        public override ITimeTempRegEntry Update(ITimeTempRegEntry udo, Models.Models.TimeTempRegEntry.TimeTempRegEntry model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_BaseEntry != null) udo.U_BaseEntry = (int) model.U_BaseEntry;
            if (model.U_BaseNum != null) udo.U_BaseNum = (int) model.U_BaseNum;
            if (model.U_DocDate != null) udo.U_DocDate = (System.DateTime) model.U_DocDate;
            if (model.U_RscCode != null) udo.U_RscCode = model.U_RscCode;
            if (model.U_RscLine != null) udo.U_RscLine = (int) model.U_RscLine;
            if (model.U_Status != null) udo.U_Status = model.U_Status;
            if (model.U_OprCode != null) udo.U_OprCode = model.U_OprCode;
            if (model.U_OprName != null) udo.U_OprName = model.U_OprName;
            if (model.U_OprSequence != null) udo.U_OprSequence = (int) model.U_OprSequence;
            if (model.U_EmplID != null) udo.U_EmplID = (int) model.U_EmplID;
            if (model.U_ParentCode != null) udo.U_ParentCode = model.U_ParentCode;
            if (model.U_LabourCode != null) udo.U_LabourCode = model.U_LabourCode;
            if (model.U_Remark != null) udo.U_Remark = model.U_Remark;

            // UDF values from the header model are written after the fixed header fields. The same
            // call with true is used for every row below.
            UDFsToUdo(udo, model, true);

            // A null Lines list is treated as empty. With an empty list, the deletion step below
            // finds no match for any row, so leaving Lines out of the model deletes every existing
            // line.
            if(model.Lines == null) model.Lines = new List <TimeTempRegLines> ();

            // Childs gives all the child rows of the master bean, independent of where the cursor
            // is. Both the deletion query and the later lookup by line number search this set.
            var linesMasterBean = ((IAdvancedUDOChildBean)udo.Lines).IMasterBean.Childs;

            // A row is removed when no model entry carries its U_LineNum or when it is unfilled.
            // Positions are collected into a list before any deletion and then deleted from
            // highest to lowest, so removing one row cannot shift the position of a row still
            // waiting to be deleted. For example, with rows at positions 1 and 3 to delete, 3 goes
            // first and 1 is still 1.
            linesMasterBean
                .Where(childBean => model.Lines.Any(lines => ((IUDOChildBean) (childBean as ITimeTempRegLines)).U_LineNum ==
                                                             lines.U_LineNum) == false ||
                                    ((IAdvancedUDOChildBean) childBean).IsRowFilled() == false)
                .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => { ((IUDOChildBean) udo.Lines).DelRowAtPos(i); });

            model.Lines.ForEach(lines =>
            {
                ITimeTempRegLines timeTempRegLines = null;
                // A model line numbered 0 means a new row. The cursor moves to the last row. If
                // that row is already filled, a row is added and the cursor moves onto it;
                // otherwise the empty last row is reused. For example, with Count 3 and row 2
                // filled, Add makes Count 4 and the cursor lands on position 3. Each entry
                // numbered 0 gets its own row.
                if (lines.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.Lines).SetCurrentLine(((IUDOChildBean)udo.Lines).Count - 1);
                    if (((IAdvancedUDOChildBean)udo.Lines).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Lines).Add();
                        ((IUDOChildBean)udo.Lines).SetCurrentLine(((IUDOChildBean)udo.Lines).Count - 1);
                    }

                    timeTempRegLines = udo.Lines;
                }
                else
                {
                    // A non-zero number must match an existing row, searched in Childs. Rows
                    // removed in the deletion step are not found here. If two model entries share
                    // a number, both write to the same row and the later values win.
                    timeTempRegLines = linesMasterBean.FirstOrDefault(childBean => ((IUDOChildBean) (childBean as ITimeTempRegLines)).U_LineNum == lines.U_LineNum) as
                        ITimeTempRegLines;

                    if (timeTempRegLines == null)
                    {
                        // The exception names the type-qualified U_LineNum field and the missing
                        // value. Header and earlier row changes already written to udo stay in
                        // place when this throws.
                        throw new NotFoundException($"{typeof(ITimeTempRegLines).FullName}.{nameof(ITimeTempRegLines.U_LineNum)}", $"{lines.U_LineNum}");
                    }
                }

                // Only non-null values overwrite the row, so a model line that carries just its
                // number and one changed field edits only that field.
                if (lines.U_StartDate != null) timeTempRegLines.U_StartDate = (System.DateTime)lines.U_StartDate;
                if (lines.U_EndDate != null) timeTempRegLines.U_EndDate = (System.DateTime)lines.U_EndDate;
                if (lines.U_StartTime != null) timeTempRegLines.U_StartTime = (System.DateTime)lines.U_StartTime;
                if (lines.U_EndTime != null) timeTempRegLines.U_EndTime = (System.DateTime)lines.U_EndTime;
                if (lines.U_Type != null) timeTempRegLines.U_Type = lines.U_Type;

                UDFsToUdo(timeTempRegLines, lines, true);
            });
            // Materials are reconciled exactly like Lines: a null list means empty, unmatched or
            // unfilled rows are deleted, number 0 appends a row, and any other number must match a
            // row.
            if(model.Materials == null) model.Materials = new List <TimeTempMaterials> ();

            var materialsMasterBean = ((IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;

            // The positions are materialized and sorted in descending order before DelRowAtPos
            // runs, for the same reason as for Lines: a deletion must not shift a row still to be
            // deleted.
            materialsMasterBean
                .Where(childBean => model.Materials.Any(materials => ((IUDOChildBean) (childBean as ITimeTempMaterials)).U_LineNum ==
                                                             materials.U_LineNum) == false ||
                                    ((IAdvancedUDOChildBean) childBean).IsRowFilled() == false)
                .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => { ((IUDOChildBean) udo.Materials).DelRowAtPos(i); });

            model.Materials.ForEach(materials =>
            {
                ITimeTempMaterials timeTempRegMaterials = null;
                // The new row is placed in the unfilled last row when there is one; otherwise a
                // new row is added after the last filled one.
                if (materials.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
                    if (((IAdvancedUDOChildBean)udo.Materials).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Materials).Add();
                        ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
                    }

                    timeTempRegMaterials = udo.Materials;
                }
                else
                {
                    // The lookup by number is run against the Childs snapshot taken before the
                    // deletions, as for Lines.
                    timeTempRegMaterials = materialsMasterBean.FirstOrDefault(childBean => ((IUDOChildBean) (childBean as ITimeTempMaterials)).U_LineNum == materials.U_LineNum) as
                        ITimeTempMaterials;

                    if (timeTempRegMaterials == null)
                    {
                        throw new NotFoundException($"{typeof(ITimeTempMaterials).FullName}.{nameof(ITimeTempMaterials.U_LineNum)}", $"{materials.U_LineNum}");
                    }
                }

                // Nullable target numbers are unwrapped only when present, so a missing value
                // keeps whatever the row already held.
                if (materials.U_DocType != null) timeTempRegMaterials.U_DocType = materials.U_DocType;
                if (materials.U_TargetEntry != null) timeTempRegMaterials.U_TargetEntry = (int)materials.U_TargetEntry;
                if (materials.U_TargetNumber != null) timeTempRegMaterials.U_TargetNumber = (int)materials.U_TargetNumber;

                UDFsToUdo(timeTempRegMaterials, materials, true);
            });

            return udo;
        }

        /// <summary>
        /// Fills a UDO intended as a new record. Header handling matches Update, but child rows are
        /// never matched by line number: every model entry becomes its own appended row, whatever
        /// its U_LineNum.
        /// </summary>
        public override ITimeTempRegEntry FillNew(ITimeTempRegEntry udo, Models.Models.TimeTempRegEntry.TimeTempRegEntry model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_BaseEntry != null) udo.U_BaseEntry = (int) model.U_BaseEntry;
            if (model.U_BaseNum != null) udo.U_BaseNum = (int) model.U_BaseNum;
            if (model.U_DocDate != null) udo.U_DocDate = (System.DateTime) model.U_DocDate;
            if (model.U_RscCode != null) udo.U_RscCode = model.U_RscCode;
            if (model.U_RscLine != null) udo.U_RscLine = (int) model.U_RscLine;
            if (model.U_Status != null) udo.U_Status = model.U_Status;
            if (model.U_OprCode != null) udo.U_OprCode = model.U_OprCode;
            if (model.U_OprName != null) udo.U_OprName = model.U_OprName;
            if (model.U_OprSequence != null) udo.U_OprSequence = (int) model.U_OprSequence;
            if (model.U_EmplID != null) udo.U_EmplID = (int) model.U_EmplID;
            if (model.U_ParentCode != null) udo.U_ParentCode = model.U_ParentCode;
            if (model.U_LabourCode != null) udo.U_LabourCode = model.U_LabourCode;
            if (model.U_Remark != null) udo.U_Remark = model.U_Remark;

            UDFsToUdo(udo, model, true);

            if(model.Lines == null) model.Lines = new List <TimeTempRegLines> ();

            var linesMasterBean = ((IAdvancedUDOChildBean)udo.Lines).IMasterBean.Childs;
            // WithDefauls must hold a value, because .Value throws on a null nullable. When it is
            // false, every existing row is deleted, from highest position to lowest. When it is
            // true, the rows already present are kept and the model rows are appended after them.
            if (!model.WithDefauls.Value)
            {
                linesMasterBean
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => { ((IUDOChildBean) udo.Lines).DelRowAtPos(i); });
            }

            // Reuses the last row when it is unfilled and otherwise adds one. An emptied
            // collection that still leaves one blank row therefore gets its first entry written
            // into that row, not after it.
            model.Lines.ForEach(lines =>
            {
                ((IUDOChildBean)udo.Lines).SetCurrentLine(((IUDOChildBean)udo.Lines).Count - 1);
                if (((IAdvancedUDOChildBean)udo.Lines).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Lines).Add();
                    ((IUDOChildBean)udo.Lines).SetCurrentLine(((IUDOChildBean)udo.Lines).Count - 1);
                }
                // The field values go to whichever row the cursor now points at, through the typed
                // properties on udo.Lines.
                if (lines.U_StartDate != null) udo.Lines.U_StartDate = (System.DateTime)lines.U_StartDate;
                if (lines.U_EndDate != null) udo.Lines.U_EndDate = (System.DateTime)lines.U_EndDate;
                if (lines.U_StartTime != null) udo.Lines.U_StartTime = (System.DateTime)lines.U_StartTime;
                if (lines.U_EndTime != null) udo.Lines.U_EndTime = (System.DateTime)lines.U_EndTime;
                if (lines.U_Type != null) udo.Lines.U_Type = lines.U_Type;
                UDFsToUdo(udo.Lines, lines, true);
            });
            if(model.Materials == null) model.Materials = new List <TimeTempMaterials> ();

            // Childs is captured once, before the optional clearing, and only its CurrentPosition
            // values are used.
            var materialsMasterBean = ((IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                materialsMasterBean
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => { ((IUDOChildBean) udo.Materials).DelRowAtPos(i); });
            }

            // Material rows are appended with the same reuse-or-add rule that Lines use.
            model.Materials.ForEach(materials =>
            {
                ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
                if (((IAdvancedUDOChildBean)udo.Materials).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Materials).Add();
                    ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
                }
                if (materials.U_DocType != null) udo.Materials.U_DocType = materials.U_DocType;
                if (materials.U_TargetEntry != null) udo.Materials.U_TargetEntry = (int)materials.U_TargetEntry;
                if (materials.U_TargetNumber != null) udo.Materials.U_TargetNumber = (int)materials.U_TargetNumber;
                UDFsToUdo(udo.Materials, materials, true);
            });
            return udo;
        }

        /// <summary>
        /// The same as FillNew, except that each appended row also gets the model's U_LineNum,
        /// written through the string indexer. Line numbers supplied in the model are therefore
        /// stored on the new rows instead of being left to the row's own value.
        /// </summary>
        protected override ITimeTempRegEntry FillNewExtended(ITimeTempRegEntry udo, Models.Models.TimeTempRegEntry.TimeTempRegEntry model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_BaseEntry != null) udo.U_BaseEntry = (int) model.U_BaseEntry;
            if (model.U_BaseNum != null) udo.U_BaseNum = (int) model.U_BaseNum;
            if (model.U_DocDate != null) udo.U_DocDate = (System.DateTime) model.U_DocDate;
            if (model.U_RscCode != null) udo.U_RscCode = model.U_RscCode;
            if (model.U_RscLine != null) udo.U_RscLine = (int) model.U_RscLine;
            if (model.U_Status != null) udo.U_Status = model.U_Status;
            if (model.U_OprCode != null) udo.U_OprCode = model.U_OprCode;
            if (model.U_OprName != null) udo.U_OprName = model.U_OprName;
            if (model.U_OprSequence != null) udo.U_OprSequence = (int) model.U_OprSequence;
            if (model.U_EmplID != null) udo.U_EmplID = (int) model.U_EmplID;
            if (model.U_ParentCode != null) udo.U_ParentCode = model.U_ParentCode;
            if (model.U_LabourCode != null) udo.U_LabourCode = model.U_LabourCode;
            if (model.U_Remark != null) udo.U_Remark = model.U_Remark;

            UDFsToUdo(udo, model, true);

            if(model.Lines == null) model.Lines = new List <TimeTempRegLines> ();

            var linesMasterBean = ((IAdvancedUDOChildBean)udo.Lines).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                linesMasterBean
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => { ((IUDOChildBean) udo.Lines).DelRowAtPos(i); });
            }

            // The row is chosen first (the empty last row, or a freshly added one), and only then
            // is U_LineNum written, followed by the typed fields. Writing before the cursor moves
            // would change a different row.
            model.Lines.ForEach(lines =>
            {
                ((IUDOChildBean)udo.Lines).SetCurrentLine(((IUDOChildBean)udo.Lines).Count - 1);
                if (((IAdvancedUDOChildBean)udo.Lines).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Lines).Add();
                    ((IUDOChildBean)udo.Lines).SetCurrentLine(((IUDOChildBean)udo.Lines).Count - 1);
                }

                ((IUDOChildBean)udo.Lines)["U_LineNum"] = lines.U_LineNum;
                if (lines.U_StartDate != null) udo.Lines.U_StartDate = (System.DateTime)lines.U_StartDate;
                if (lines.U_EndDate != null) udo.Lines.U_EndDate = (System.DateTime)lines.U_EndDate;
                if (lines.U_StartTime != null) udo.Lines.U_StartTime = (System.DateTime)lines.U_StartTime;
                if (lines.U_EndTime != null) udo.Lines.U_EndTime = (System.DateTime)lines.U_EndTime;
                if (lines.U_Type != null) udo.Lines.U_Type = lines.U_Type;
                UDFsToUdo(udo.Lines, lines, true);
            });
            if(model.Materials == null) model.Materials = new List <TimeTempMaterials> ();

            var materialsMasterBean = ((IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
            // The WithDefauls.Value rule from FillNew applies here too: false clears the existing
            // material rows before appending, and a null value throws.
            if (!model.WithDefauls.Value)
            {
                materialsMasterBean
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => { ((IUDOChildBean) udo.Materials).DelRowAtPos(i); });
            }

            // Each material row receives its U_LineNum through the indexer before DocType and the
            // target fields are set.
            model.Materials.ForEach(materials =>
            {
                ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
                if (((IAdvancedUDOChildBean)udo.Materials).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Materials).Add();
                    ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
                }
                ((IUDOChildBean)udo.Materials)["U_LineNum"] = materials.U_LineNum;
                if (materials.U_DocType != null) udo.Materials.U_DocType = materials.U_DocType;
                if (materials.U_TargetEntry != null) udo.Materials.U_TargetEntry = (int)materials.U_TargetEntry;
                if (materials.U_TargetNumber != null) udo.Materials.U_TargetNumber = (int)materials.U_TargetNumber;
                UDFsToUdo(udo.Materials, materials, true);
            });
            // Returns the same UDO instance that was passed in, now filled; no new object is
            // created.
            return udo;
        }
    }
}
