/*
 * Converts a finding document and its child class rows to and from a model that holds the header
 * fields and a list of class entries. ToModel reads the header and every filled class row. Update
 * reconciles the document's rows against the model list by U_LineNum, deleting, editing and
 * appending rows. FillNew and FillNewExtended fill a new document, optionally clearing its preset
 * rows first, then append one row per model entry. New rows are written through udo.Classes after
 * moving its current line, so each field assignment lands on whichever row is current.
 */
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Finding
{
    #region using

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding;

    #endregion using

    public class FindingSerializer : ProcessForceUdoBeanSerializer<Models.Models.Finding.Finding, IFinding>
    {
        public override Models.Models.Finding.Finding ToModel(IFinding udo)
        {
            var model = new Models.Models.Finding.Finding();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Description = udo.U_Description;
            // The cast converts by underlying value between the document's YesNoType and the
            // model's nullable YesNoType, so the two enums must keep matching numbering.
            model.U_General = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_General);
            UDFsToModel(udo, model);

            model.Classes = new List<Models.Models.Finding.Class>();
            // Rows that hold no data are skipped, so the model lists only filled rows.
            udo.Classes.Where(udoClasses => ((IAdvancedUDOChildBean)udoClasses).IsRowFilled()).ToList().ForEach(udoClasses =>
           {
               var classes = new Models.Models.Finding.Class();
               model.Classes.Add(classes);

               classes.U_ClassCode = udoClasses.U_ClassCode;
               classes.U_CategoryCode = udoClasses.U_CategoryCode;
               classes.U_LineNum = ((IUDOChildBean)udoClasses).U_LineNum;
               UDFsToModel(udoClasses, classes);
           });

            return model;
        }

        public override IFinding Update(IFinding udo, Models.Models.Finding.Finding model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            // U_General is written only when the model supplies a value, and the enum is converted
            // back by its underlying value.
            if (model.U_General.HasValue)
                udo.U_General = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_General.Value);
            UDFsToUdo(udo, model, true);

            // A null list is treated as empty, which makes the deletion pass below remove every
            // existing class row.
            if (model.Classes == null)
                model.Classes = new List<Models.Models.Finding.Class>();

            var classesMasterBean = ((IAdvancedUDOChildBean)udo.Classes).IMasterBean.Childs;
            foreach (var i in classesMasterBean.Where(childBean => !model.Classes.Any(classes => ((IClass)childBean).U_LineNum == classes.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Classes.DelRowAtPos(i);
            }

            model.Classes.ForEach(classes =>
            {
                IClass @class = null;
                // Line number 0 marks a new entry. The cursor moves to the last row, and an empty
                // row there is reused; otherwise a row is added and selected. After this,
                // udo.Classes stands for the row to fill.
                if (classes.U_LineNum == 0)
                {
                    udo.Classes.SetCurrentLine(udo.Classes.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.Classes).IsRowFilled())
                    {
                        udo.Classes.Add();
                        udo.Classes.SetCurrentLine(udo.Classes.Count - 1);
                    }
                    @class = udo.Classes;
                }
                else
                {
                    // A non-zero line number must match an existing row. If none does,
                    // NotFoundException reports the missing number and the update stops partway,
                    // with the deletions and earlier entries already applied.
                    @class = classesMasterBean.FirstOrDefault(childBean => ((IClass)childBean).U_LineNum == classes.U_LineNum) as IClass;
                    if (@class == null) { throw new global::CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding.IClass.U_LineNum", string.Format("{0}", classes.U_LineNum)); }
                }
                if (classes.U_ClassCode != null)
                    @class.U_ClassCode = classes.U_ClassCode;
                if (classes.U_CategoryCode != null)
                    @class.U_CategoryCode = classes.U_CategoryCode;
                UDFsToUdo(@class, classes, true);
            });

            return udo;
        }

        public override IFinding FillNew(IFinding udo, Models.Models.Finding.Finding model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_General.HasValue)
                udo.U_General = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_General.Value);
            UDFsToUdo(udo, model, true);

            if (model.Classes == null)
                model.Classes = new List<Models.Models.Finding.Class>();

            var classesMasterBean = ((IAdvancedUDOChildBean)udo.Classes).IMasterBean.Childs;
            // Without defaults every preset line is removed first, so only the model's lines
            // remain; with defaults they are kept and the model's lines are appended. A missing
            // WithDefauls counts as without defaults.
            if (!model.WithDefauls.GetValueOrDefault())
            {
                foreach (var i in classesMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Classes.DelRowAtPos(i);
                }
            }
            // Each entry goes on the last row if that row is empty, otherwise on a newly added
            // row. The row's line number is not set here.
            model.Classes.ForEach(classes =>
            {
                udo.Classes.SetCurrentLine(udo.Classes.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Classes).IsRowFilled())
                {
                    udo.Classes.Add();
                    udo.Classes.SetCurrentLine(udo.Classes.Count - 1);
                }
                if (classes.U_ClassCode != null)
                    udo.Classes.U_ClassCode = classes.U_ClassCode;
                if (classes.U_CategoryCode != null)
                    udo.Classes.U_CategoryCode = classes.U_CategoryCode;
                UDFsToUdo(udo.Classes, classes, true);
            });

            return udo;
        }

        protected override IFinding FillNewExtended(IFinding udo, Models.Models.Finding.Finding model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_General.HasValue)
                udo.U_General = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_General.Value);
            UDFsToUdo(udo, model, true);

            if (model.Classes == null)
                model.Classes = new List<Models.Models.Finding.Class>();

            var classesMasterBean = ((IAdvancedUDOChildBean)udo.Classes).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                foreach (var i in classesMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Classes.DelRowAtPos(i);
                }
            }
            model.Classes.ForEach(classes =>
            {
                // Unlike FillNew, each appended row also receives the model's U_LineNum through
                // the string indexer, so the caller's line numbers are kept, including 0.
                udo.Classes.SetCurrentLine(udo.Classes.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Classes).IsRowFilled())
                {
                    udo.Classes.Add();
                    udo.Classes.SetCurrentLine(udo.Classes.Count - 1);
                }
                ((API.Core.IUDOChildBean)udo.Classes)["U_LineNum"] = classes.U_LineNum;
                if (classes.U_ClassCode != null)
                    udo.Classes.U_ClassCode = classes.U_ClassCode;
                if (classes.U_CategoryCode != null)
                    udo.Classes.U_CategoryCode = classes.U_CategoryCode;
                UDFsToUdo(udo.Classes, classes, true);
            });

            return udo;
        }
    }
}
