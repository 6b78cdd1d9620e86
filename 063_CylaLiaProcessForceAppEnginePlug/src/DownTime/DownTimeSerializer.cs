/*
 * Converts downtime documents between the IDownTime business-object bean, with its Reasons child
 * rows, and the plugin's DownTime model. ToModel reads the header fields, the user-defined fields
 * and every filled reason row into a new model. Update, FillNew and FillNewExtended write a model
 * back into a bean in a fixed order: first the header fields, skipping nulls except for U_DocDate
 * and U_StartDate, then the header user-defined fields, then the child rows. Update matches reason
 * rows by U_LineNum, deletes the rows it cannot match and then edits or appends the rest. The two
 * fill methods only append rows, and FillNewExtended also writes system fields and line numbers
 * through the bean's indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DownTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.DownTime
{
    public class DownTimeSerializer : ProcessForceUdoBeanSerializer<Models.Models.DownTime.DownTime, IDownTime>
    {
        public override Models.Models.DownTime.DownTime ToModel(IDownTime udo)
        {
            // Header values are copied without checks, so the model shows the bean's values as
            // they stand.
            Models.Models.DownTime.DownTime model = new Models.Models.DownTime.DownTime();
            #region SPART

            model.DocEntry = udo.DocEntry;
            model.DocNum = udo.DocNum;

            model.Period = udo.Period;

            model.Instance = udo.Instance;

            model.Series = udo.Series;

            model.Object = udo.Object;

            model.LogInst = udo.LogInst;

            model.UserSign = udo.UserSign;

            model.Status = udo.Status;

            model.U_RscCode = udo.U_RscCode;

            model.U_MorDE = udo.U_MorDE;

            model.U_MorDN = udo.U_MorDN;

            model.U_TechnicID = udo.U_TechnicID;

            model.U_ReporterID = udo.U_ReporterID;

            model.U_ClosedBy = udo.U_ClosedBy;

            // The enum cast keeps the numeric value, so each bean status maps to the model member
            // that has the same number.
            model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.DownTimeStatus?)(udo.U_Status);

            model.U_DocDate = udo.U_DocDate;

            model.U_Remarks = udo.U_Remarks;

            model.U_OprCode = udo.U_OprCode;

            model.U_RscLine = udo.U_RscLine;

            model.U_StartDate = udo.U_StartDate;

            model.U_StartTime = udo.U_StartTime;

            model.U_EndDate = udo.U_EndDate;

            model.U_EndTime = udo.U_EndTime;

            model.U_BaseCode = udo.U_BaseCode;
            #endregion

            UDFsToModel(udo, model);

            // The list is always replaced, so ToModel never returns a model whose Reasons is null.
            model.Reasons = new List<DownTimeLines>();
            // Only rows that report IsRowFilled are copied, and an empty placeholder row gives no
            // model line. For example, two filled rows and one trailing empty row yield two model
            // lines.
            udo.Reasons
                .Where(udoReasons => ((IAdvancedUDOChildBean)udoReasons).IsRowFilled())
                .ToList()
                .ForEach(udoReasons =>
                {
                    DownTimeLines i = new DownTimeLines();
                    // The line is added before its fields are set. This is safe because the list
                    // holds the same reference, so the later assignments still appear in it.
                    model.Reasons.Add(i);
                    #region SPART

                    i.U_ReasonCode = udoReasons.U_ReasonCode;

                    i.U_Remarks = udoReasons.U_Remarks;

                    i.U_Type = udoReasons.U_Type;

                    i.U_LineNum = udoReasons.U_LineNum;

                    #endregion
                    // Child user-defined fields are copied for each line after its standard
                    // fields.
                    UDFsToModel(udoReasons, i);
                });
            return model;
        }

        public override IDownTime Update(IDownTime udo, Models.Models.DownTime.DownTime model)
        {
            #region SPART

            // In Update the header writes skip null model values, so a partial model changes only
            // the fields it carries.
            if (model.Series.HasValue)
            {
                udo.Series = model.Series.Value;
            }

            if (model.U_RscCode != null)
            {
                udo.U_RscCode = model.U_RscCode;
            }

            if (model.U_MorDE.HasValue)
            {
                udo.U_MorDE = model.U_MorDE.Value;
            }

            if (model.U_MorDN.HasValue)
            {
                udo.U_MorDN = model.U_MorDN.Value;
            }

            if (model.U_TechnicID.HasValue)
            {
                udo.U_TechnicID = model.U_TechnicID.Value;
            }

            if (model.U_ReporterID.HasValue)
            {
                udo.U_ReporterID = model.U_ReporterID.Value;
            }

            if (model.U_ClosedBy.HasValue)
            {
                udo.U_ClosedBy = model.U_ClosedBy.Value;
            }

            if (model.U_Status.HasValue)
            {
                udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.DownTimeStatus)(model.U_Status.Value);
            }

            // Unlike the fields around it, U_DocDate has no null check, so the model's value
            // always replaces the bean's.
            udo.U_DocDate = model.U_DocDate;
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            if (model.U_OprCode != null)
            {
                udo.U_OprCode = model.U_OprCode;
            }

            if (model.U_RscLine.HasValue)
            {
                udo.U_RscLine = model.U_RscLine.Value;
            }

            // U_StartDate is assigned unconditionally, in the same way as U_DocDate.
            udo.U_StartDate = model.U_StartDate;

            if (model.U_StartTime.HasValue)
            {
                udo.U_StartTime = model.U_StartTime.Value;
            }

            if (model.U_EndDate.HasValue)
            {
                udo.U_EndDate = model.U_EndDate.Value;
            }

            if (model.U_EndTime.HasValue)
            {
                udo.U_EndTime = model.U_EndTime.Value;
            }

            if (model.U_BaseCode != null)
            {
                udo.U_BaseCode = model.U_BaseCode;
            }
            #endregion

            // Header user-defined fields are written before the child table is changed.
            UDFsToUdo(udo, model, true);

            #region ChildTables

            // A null Reasons list is treated as empty. In Update that means the next step deletes
            // every existing row, because no row can find a match.
            if (model.Reasons == null)
            {
                model.Reasons = new List<DownTimeLines>();
            }

            // The master bean's child collection is read once here and reused for both the
            // deletion pass and the line lookup below.
            var reasonsMasterBean = ((IAdvancedUDOChildBean)udo.Reasons).IMasterBean.Childs;
            // A row is deleted when no model line shares its U_LineNum or when it is empty.
            // Positions are deleted from highest to lowest so that a deletion never shifts a row
            // still waiting; for example, with rows at positions 1 and 3 marked, removing 3 first
            // keeps position 1 on the same row.
            foreach (var rowToDelete in reasonsMasterBean.Where(childBean => !model.Reasons.Any(reasons => ((IDownTimeLines)childBean).U_LineNum == reasons.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                ((IUDOChildBean)udo.Reasons).DelRowAtPos(rowToDelete);
            }

            model.Reasons.ForEach(reasons =>
            {
                IDownTimeLines reasonsLine = null;
                // A U_LineNum of 0 marks a new line. The cursor moves to the last row and reuses
                // it if it is empty; otherwise a row is appended and the cursor moves onto it. The
                // bean itself, now on that row, becomes the line that is written.
                if (reasons.U_LineNum == 0)
                {
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.Reasons).IsRowFilled())
                    {
                        udo.Reasons.Add();
                        udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                    }

                    reasonsLine = udo.Reasons;
                }
                else
                {
                    // Any other U_LineNum must match an existing row, or NotFoundException is
                    // thrown. By then the deletions above have already been applied to the bean.
                    reasonsLine = reasonsMasterBean.FirstOrDefault(childBean => ((IDownTimeLines)childBean).U_LineNum == reasons.U_LineNum) as IDownTimeLines;
                    if (reasonsLine == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines.U_LineNum", $"{reasons.U_LineNum}");
                    }
                }

                #region SPART

                // Line fields follow the header rule, so a null leaves the row's value unchanged.
                if (reasons.U_ReasonCode != null)
                {
                    reasonsLine.U_ReasonCode = reasons.U_ReasonCode;
                }

                if (reasons.U_Remarks != null)
                {
                    reasonsLine.U_Remarks = reasons.U_Remarks;
                }

                if (reasons.U_Type != null)
                {
                    reasonsLine.U_Type = reasons.U_Type;
                }

                #endregion
                // udo.Reasons is not passed here, because for matched lines reasonsLine may be a
                // different child bean than the current row.
                UDFsToUdo(reasonsLine, reasons, true);
            });
            #endregion

            return udo;
        }

        public override IDownTime FillNew(IDownTime udo, Models.Models.DownTime.DownTime model)
        {
            #region SPART

            if (model.Series.HasValue)
            {
                udo.Series = model.Series.Value;
            }

            if (model.U_RscCode != null)
            {
                udo.U_RscCode = model.U_RscCode;
            }

            if (model.U_MorDE.HasValue)
            {
                udo.U_MorDE = model.U_MorDE.Value;
            }

            if (model.U_MorDN.HasValue)
            {
                udo.U_MorDN = model.U_MorDN.Value;
            }

            if (model.U_TechnicID.HasValue)
            {
                udo.U_TechnicID = model.U_TechnicID.Value;
            }

            if (model.U_ReporterID.HasValue)
            {
                udo.U_ReporterID = model.U_ReporterID.Value;
            }

            if (model.U_ClosedBy.HasValue)
            {
                udo.U_ClosedBy = model.U_ClosedBy.Value;
            }

            if (model.U_Status.HasValue)
            {
                udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.DownTimeStatus)(model.U_Status.Value);
            }

            // FillNew writes the header the same way as Update, including the unconditional
            // U_DocDate and U_StartDate.
            udo.U_DocDate = model.U_DocDate;
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            if (model.U_OprCode != null)
            {
                udo.U_OprCode = model.U_OprCode;
            }

            if (model.U_RscLine.HasValue)
            {
                udo.U_RscLine = model.U_RscLine.Value;
            }

            udo.U_StartDate = model.U_StartDate;

            if (model.U_StartTime.HasValue)
            {
                udo.U_StartTime = model.U_StartTime.Value;
            }

            if (model.U_EndDate.HasValue)
            {
                udo.U_EndDate = model.U_EndDate.Value;
            }

            if (model.U_EndTime.HasValue)
            {
                udo.U_EndTime = model.U_EndTime.Value;
            }

            if (model.U_BaseCode != null)
            {
                udo.U_BaseCode = model.U_BaseCode;
            }
            #endregion

            UDFsToUdo(udo, model, true);

            #region ChildTables

            if (model.Reasons == null)
            {
                model.Reasons = new List<DownTimeLines>();
            }

            var reasonsMasterBean = ((IAdvancedUDOChildBean)udo.Reasons).IMasterBean.Childs;

            // When WithDefauls is false, every row already on the bean is removed before the model
            // lines are added. When it is true, existing rows are kept, and the model lines go
            // after them or into a trailing empty row.
            if (!model.WithDefauls.Value)
            {
                foreach (var rowToDelete in reasonsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                {
                    ((IUDOChildBean)udo.Reasons).DelRowAtPos(rowToDelete);
                }
            }

            // Every model line is appended, whatever its U_LineNum. The cursor moves to the last
            // row and uses it if empty; otherwise Add creates a row and the cursor moves onto it.
            // The model's U_LineNum is not written here.
            model.Reasons.ForEach(reasons =>
            {
                udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Reasons).IsRowFilled())
                {
                    udo.Reasons.Add();
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                }

                #region SPART

                if (reasons.U_ReasonCode != null)
                {
                    udo.Reasons.U_ReasonCode = reasons.U_ReasonCode;
                }

                if (reasons.U_Remarks != null)
                {
                    udo.Reasons.U_Remarks = reasons.U_Remarks;
                }

                if (reasons.U_Type != null)
                {
                    udo.Reasons.U_Type = reasons.U_Type;
                }

                #endregion
                // The bean, positioned on the row just filled, receives that line's user-defined
                // fields.
                UDFsToUdo(udo.Reasons, reasons, true);
            });
            #endregion

            return udo;
        }

        /// <summary>
        /// Unlike FillNew, FillNewExtended also writes system fields such as DocEntry, DocNum,
        /// Period and Status through the untyped indexer, without null checks, before the typed
        /// header fields.
        /// </summary>
        protected override IDownTime FillNewExtended(IDownTime udo, Models.Models.DownTime.DownTime model)
        {
            #region SPART

            ((IUDOBean)udo)["DocEntry"] = model.DocEntry;

            ((IUDOBean)udo)["DocNum"] = model.DocNum;

            ((IUDOBean)udo)["Period"] = model.Period;

            ((IUDOBean)udo)["Instance"] = model.Instance;

            ((IUDOBean)udo)["Object"] = model.Object;

            ((IUDOBean)udo)["LogInst"] = model.LogInst;

            ((IUDOBean)udo)["UserSign"] = model.UserSign;

            ((IUDOBean)udo)["Status"] = model.Status;

            if (model.Series.HasValue)
            {
                udo.Series = model.Series.Value;
            }

            if (model.U_RscCode != null)
            {
                udo.U_RscCode = model.U_RscCode;
            }

            if (model.U_MorDE.HasValue)
            {
                udo.U_MorDE = model.U_MorDE.Value;
            }

            if (model.U_MorDN.HasValue)
            {
                udo.U_MorDN = model.U_MorDN.Value;
            }

            if (model.U_TechnicID.HasValue)
            {
                udo.U_TechnicID = model.U_TechnicID.Value;
            }

            if (model.U_ReporterID.HasValue)
            {
                udo.U_ReporterID = model.U_ReporterID.Value;
            }

            if (model.U_ClosedBy.HasValue)
            {
                udo.U_ClosedBy = model.U_ClosedBy.Value;
            }

            if (model.U_Status.HasValue)
            {
                udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.DownTimeStatus)(model.U_Status.Value);
            }

            udo.U_DocDate = model.U_DocDate;
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            if (model.U_OprCode != null)
            {
                udo.U_OprCode = model.U_OprCode;
            }

            if (model.U_RscLine.HasValue)
            {
                udo.U_RscLine = model.U_RscLine.Value;
            }

            udo.U_StartDate = model.U_StartDate;

            if (model.U_StartTime.HasValue)
            {
                udo.U_StartTime = model.U_StartTime.Value;
            }

            if (model.U_EndDate.HasValue)
            {
                udo.U_EndDate = model.U_EndDate.Value;
            }

            if (model.U_EndTime.HasValue)
            {
                udo.U_EndTime = model.U_EndTime.Value;
            }

            if (model.U_BaseCode != null)
            {
                udo.U_BaseCode = model.U_BaseCode;
            }
            #endregion

            UDFsToUdo(udo, model, true);

            #region ChildTables

            if (model.Reasons == null)
            {
                model.Reasons = new List<DownTimeLines>();
            }

            var reasonsMasterBean = ((IAdvancedUDOChildBean)udo.Reasons).IMasterBean.Childs;

            // This is the same WithDefauls rule as in FillNew: when false, the existing rows are
            // cleared from the highest position down.
            if (!model.WithDefauls.Value)
            {
                foreach (var rowToDelete in reasonsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                {
                    ((IUDOChildBean)udo.Reasons).DelRowAtPos(rowToDelete);
                }
            }

            // Lines are appended as in FillNew, but each model U_LineNum is also copied onto its
            // row through the indexer, so the rows carry the line numbers given in the model.
            model.Reasons.ForEach(reasons =>
            {
                udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Reasons).IsRowFilled())
                {
                    udo.Reasons.Add();
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                }

                #region SPART

                ((IUDOChildBean)udo.Reasons)["U_LineNum"] = reasons.U_LineNum;

                if (reasons.U_ReasonCode != null)
                {
                    udo.Reasons.U_ReasonCode = reasons.U_ReasonCode;
                }

                if (reasons.U_Remarks != null)
                {
                    udo.Reasons.U_Remarks = reasons.U_Remarks;
                }

                if (reasons.U_Type != null)
                {
                    udo.Reasons.U_Type = reasons.U_Type;
                }

                #endregion
                // Child user-defined fields go to the current row, after its standard fields and
                // line number.
                UDFsToUdo(udo.Reasons, reasons, true);
            });
            #endregion

            return udo;
        }
    }
}
