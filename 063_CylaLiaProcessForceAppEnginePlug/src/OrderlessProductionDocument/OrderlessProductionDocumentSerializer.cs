/*
 * Converts orderless production documents between the IOrderlessProductionDocument UDO, which
 * holds header columns and a Lines child collection, and the plugin's model. ToModel reads the
 * header and only the filled line rows. Update merges lines by U_LineNum: it deletes rows the
 * model does not list, edits matched rows and appends lines numbered 0. FillNew and
 * FillNewExtended append every model line, first clearing the existing rows unless WithDefauls is
 * true. Only FillNewExtended writes the header system columns and the line identifier columns,
 * through the string indexer. In every write path, a null model value leaves the UDO column
 * untouched.
 */
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionDocument;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OrderlessProductionDocument
{
    public class OrderlessProductionDocumentSerializer : ProcessForceUdoBeanSerializer<Models.Models.OrderlessProductionDocument.OrderlessProductionDocument, IOrderlessProductionDocument>
    {
        /// <summary>
        /// Header columns are copied without null checks, then UDFsToModel runs for the header.
        /// Each line gets its own UDFsToModel call after its fixed columns.
        /// </summary>
        public override Models.Models.OrderlessProductionDocument.OrderlessProductionDocument ToModel(IOrderlessProductionDocument udo)
        {
            Models.Models.OrderlessProductionDocument.OrderlessProductionDocument model = new Models.Models.OrderlessProductionDocument.OrderlessProductionDocument();
            model.DocEntry = udo.DocEntry;
            model.DocNum = udo.DocNum;
            model.Period = udo.Period;
            model.Instance = udo.Instance;
            model.Series = udo.Series;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.Status = udo.Status;
            model.U_Remarks = udo.U_Remarks;
            model.U_TemplateCode = udo.U_TemplateCode;
            model.U_PostingDate = udo.U_PostingDate;
            model.U_Date = udo.U_Date;
            model.U_Shift = udo.U_Shift;

            UDFsToModel(udo, model);

            model.Lines = new System.Collections.Generic.List<OrderlessProductionDocumentLines>();

            // Only rows for which IsRowFilled is true become model lines, so empty placeholder
            // rows never appear in the model. ToList materialises the filtered rows before ForEach
            // runs.
            udo.Lines.Where(udoLines => (udoLines as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoLines =>
            {
                // The line is added to the list before its columns are set; the fields are filled
                // in afterwards through the same reference.
                OrderlessProductionDocumentLines Lines = new OrderlessProductionDocumentLines();
                model.Lines.Add(Lines);
                Lines.U_ItemCode = udoLines.U_ItemCode;
                Lines.U_RevCode = udoLines.U_RevCode;
                Lines.U_WhsCode = udoLines.U_WhsCode;
                Lines.U_Qty = udoLines.U_Qty;
                Lines.U_RtgCode = udoLines.U_RtgCode;
                Lines.U_ItemType = udoLines.U_ItemType;
                Lines.U_BomCode = udoLines.U_BomCode;
                Lines.U_Classification = udoLines.U_Classification;
                Lines.U_Price = udoLines.U_Price;
                Lines.U_DocEntry = udoLines.U_DocEntry;
                Lines.U_DocNum = udoLines.U_DocNum;
                Lines.U_MorLine = udoLines.U_MorLine;
                Lines.U_BaseLine = udoLines.U_BaseLine;
                Lines.U_LineNum = udoLines.U_LineNum;
                UDFsToModel(udoLines, Lines);
            });
            return model;
        }
        /// <summary>
        /// The header is updated only from the model values that are present. DocEntry, DocNum and
        /// the other system columns read by ToModel are not written here.
        /// </summary>
        public override IOrderlessProductionDocument Update(IOrderlessProductionDocument udo, Models.Models.OrderlessProductionDocument.OrderlessProductionDocument model)
        {
            if (model.Series.HasValue)
            {
                udo.Series = model.Series.Value;
            }
            if (null != model.U_Remarks)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (null != model.U_TemplateCode)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_PostingDate.HasValue)
            {
                udo.U_PostingDate = model.U_PostingDate.Value;
            }
            if (model.U_Date.HasValue)
            {
                udo.U_Date = model.U_Date.Value;
            }
            if (null != model.U_Shift)
            {
                udo.U_Shift = model.U_Shift;
            }
            UDFsToUdo(udo, model, true);
            // A null Lines list is treated as empty, so the deletion step below removes every
            // existing row. Sending no lines clears the document's lines rather than leaving them
            // unchanged.
            if (null == model.Lines)
            {
                model.Lines = new System.Collections.Generic.List<OrderlessProductionDocumentLines>();
            }

            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;

            foreach (var i in linesMasterBean
                .Where(childBean => !model.Lines.Any(lines => childBean.U_LineNum == lines.U_LineNum)
                                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Lines.DelRowAtPos(i);
            }

            model.Lines.ForEach(lines =>
            {
                IOrderlessProductionDocumentLines edit = null;
                // A model line whose U_LineNum equals 0 is treated as new and is written into a
                // fresh or reused row.
                if (lines.U_LineNum == default(int))
                {
                    // The cursor moves to the last row. If that row is already filled, a row is
                    // added and the cursor moves to it; otherwise the empty last row is reused.
                    // edit is then the Lines bean positioned on that row.
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                    if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Lines.Add();
                        udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                    }

                    edit = udo.Lines;
                }
                else
                {
                    // An existing line is matched by U_LineNum. If no row has that number, for
                    // example when the model sends 7, NotFoundException is thrown with the field
                    // path and the number. Remaining lines are skipped, but the deletions and
                    // edits already made stay on udo.
                    edit = linesMasterBean
                            .FirstOrDefault(childBean => childBean.U_LineNum == lines.U_LineNum) as IOrderlessProductionDocumentLines;
                    if (edit == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument.IOrderlessProductionDocumentLines.U_LineNum", $"{lines.U_LineNum}");
                    }
                }

                // Only the columns present on the model line are copied. U_DocEntry, U_DocNum,
                // U_MorLine and U_LineNum are never written in Update.
                if (null != lines.U_ItemCode)
                {
                    edit.U_ItemCode = lines.U_ItemCode;
                }
                if (null != lines.U_RevCode)
                {
                    edit.U_RevCode = lines.U_RevCode;
                }
                if (null != lines.U_WhsCode)
                {
                    edit.U_WhsCode = lines.U_WhsCode;
                }
                if (lines.U_Qty.HasValue)
                {
                    edit.U_Qty = lines.U_Qty.Value;
                }
                if (null != lines.U_RtgCode)
                {
                    edit.U_RtgCode = lines.U_RtgCode;
                }
                if (null != lines.U_ItemType)
                {
                    edit.U_ItemType = lines.U_ItemType;
                }
                if (null != lines.U_BomCode)
                {
                    edit.U_BomCode = lines.U_BomCode;
                }
                if (null != lines.U_Classification)
                {
                    edit.U_Classification = lines.U_Classification;
                }
                if (lines.U_Price.HasValue)
                {
                    edit.U_Price = lines.U_Price.Value;
                }
                if (lines.U_BaseLine.HasValue)
                {
                    edit.U_BaseLine = lines.U_BaseLine.Value;
                }
                UDFsToUdo(edit, lines, true);
            });
            return udo;
        }
        /// <summary>
        /// Fills a new document with the same guarded header mapping as Update. Every model line is
        /// then appended, because U_LineNum is not used for matching here.
        /// </summary>
        public override IOrderlessProductionDocument FillNew(IOrderlessProductionDocument udo, Models.Models.OrderlessProductionDocument.OrderlessProductionDocument model)
        {
            if (model.Series.HasValue)
            {
                udo.Series = model.Series.Value;
            }
            if (null != model.U_Remarks)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (null != model.U_TemplateCode)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_PostingDate.HasValue)
            {
                udo.U_PostingDate = model.U_PostingDate.Value;
            }
            if (model.U_Date.HasValue)
            {
                udo.U_Date = model.U_Date.Value;
            }
            if (null != model.U_Shift)
            {
                udo.U_Shift = model.U_Shift;
            }
            UDFsToUdo(udo, model, true);
            if (null == model.Lines)
            {
                model.Lines = new System.Collections.Generic.List<OrderlessProductionDocumentLines>();
            }
            // isNew holds the child rows that exist before any model line is added.
            var isNew = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Reading WithDefauls.Value throws InvalidOperationException when it is null. When it
            // is false, all existing rows are deleted, highest position first. When it is true,
            // those rows are kept and the model lines are added after them.
            if (!model.WithDefauls.Value)
            {
                foreach (var i in isNew.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Lines.DelRowAtPos(i);
                }
            }
            model.Lines.ForEach(lines =>
            {
                // Each model line reuses an empty last row or adds a new one, using the same
                // cursor logic as in Update.
                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Lines.Add();
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                }
                if (null != lines.U_ItemCode)
                {
                    udo.Lines.U_ItemCode = lines.U_ItemCode;
                }
                if (null != lines.U_RevCode)
                {
                    udo.Lines.U_RevCode = lines.U_RevCode;
                }
                if (null != lines.U_WhsCode)
                {
                    udo.Lines.U_WhsCode = lines.U_WhsCode;
                }
                if (lines.U_Qty.HasValue)
                {
                    udo.Lines.U_Qty = lines.U_Qty.Value;
                }
                if (null != lines.U_RtgCode)
                {
                    udo.Lines.U_RtgCode = lines.U_RtgCode;
                }
                if (null != lines.U_ItemType)
                {
                    udo.Lines.U_ItemType = lines.U_ItemType;
                }
                if (null != lines.U_BomCode)
                {
                    udo.Lines.U_BomCode = lines.U_BomCode;
                }
                if (null != lines.U_Classification)
                {
                    udo.Lines.U_Classification = lines.U_Classification;
                }
                if (lines.U_Price.HasValue)
                {
                    udo.Lines.U_Price = lines.U_Price.Value;
                }
                if (lines.U_BaseLine.HasValue)
                {
                    udo.Lines.U_BaseLine = lines.U_BaseLine.Value;
                }
                UDFsToUdo(udo.Lines, lines, true);
            });
            return udo;
        }
        /// <summary>
        /// Works like FillNew but also writes the system header columns and the line identifier
        /// columns, which lets a full model, including its numbers, be written into a new UDO.
        /// </summary>
        protected override IOrderlessProductionDocument FillNewExtended(IOrderlessProductionDocument udo, Models.Models.OrderlessProductionDocument.OrderlessProductionDocument model)
        {
			// These columns are assigned through the indexer with no null check, so a null model
			// value is passed to the UDO as is, unlike the guarded columns that follow.
			udo["DocEntry"] = model.DocEntry;
			udo["DocNum"] = model.DocNum;
			udo["Period"] = model.Period;
			udo["Instance"] = model.Instance;
			udo["Object"] = model.Object;
			udo["LogInst"] = model.LogInst;
			udo["UserSign"] = model.UserSign;
			udo["Status"] = model.Status;
			if (model.Series.HasValue)
            {
                udo.Series = model.Series.Value;
            }
            if (null != model.U_Remarks)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (null != model.U_TemplateCode)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_PostingDate.HasValue)
            {
                udo.U_PostingDate = model.U_PostingDate.Value;
            }
            if (model.U_Date.HasValue)
            {
                udo.U_Date = model.U_Date.Value;
            }
            if (null != model.U_Shift)
            {
                udo.U_Shift = model.U_Shift;
            }
            UDFsToUdo(udo, model, true);
            if (null == model.Lines)
            {
                model.Lines = new System.Collections.Generic.List<OrderlessProductionDocumentLines>();
            }
            var isNew = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (var i in isNew.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Lines.DelRowAtPos(i);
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
				// The line identifiers are written through the indexer, with no null checks; this
				// is the only write path that sets U_LineNum and the base-document references.
				udo.Lines["U_DocEntry"] = lines.U_DocEntry;
				udo.Lines["U_DocNum"] = lines.U_DocNum;
				udo.Lines["U_MorLine"] = lines.U_MorLine;
				udo.Lines["U_LineNum"] = lines.U_LineNum;
				if (null != lines.U_ItemCode)
                {
                    udo.Lines.U_ItemCode = lines.U_ItemCode;
                }
                if (null != lines.U_RevCode)
                {
                    udo.Lines.U_RevCode = lines.U_RevCode;
                }
                if (null != lines.U_WhsCode)
                {
                    udo.Lines.U_WhsCode = lines.U_WhsCode;
                }
                if (lines.U_Qty.HasValue)
                {
                    udo.Lines.U_Qty = lines.U_Qty.Value;
                }
                if (null != lines.U_RtgCode)
                {
                    udo.Lines.U_RtgCode = lines.U_RtgCode;
                }
                if (null != lines.U_ItemType)
                {
                    udo.Lines.U_ItemType = lines.U_ItemType;
                }
                if (null != lines.U_BomCode)
                {
                    udo.Lines.U_BomCode = lines.U_BomCode;
                }
                if (null != lines.U_Classification)
                {
                    udo.Lines.U_Classification = lines.U_Classification;
                }
                if (lines.U_Price.HasValue)
                {
                    udo.Lines.U_Price = lines.U_Price.Value;
                }
                if (lines.U_BaseLine.HasValue)
                {
                    udo.Lines.U_BaseLine = lines.U_BaseLine.Value;
                }
                UDFsToUdo(udo.Lines, lines, true);
            });
            return udo;
        }
    }
}
