using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WeightProcess
{
    /// <summary>
    /// Maps the WeightDocument object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class WeightDocumentSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightDocument, IWeightDocument>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightDocument ToModel(IWeightDocument udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightDocument();
            model.U_Remarks = udo.U_Remarks;
            model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.WeightDocumentStatus?)(udo.U_Status);
            model.U_EmpID = udo.U_EmpID;
            model.U_BaseRscLineNum = udo.U_BaseRscLineNum;
            model.U_Source = udo.U_Source;
            model.U_MorEntry = udo.U_MorEntry;
            model.U_TerminalID = udo.U_TerminalID;
            UDFsToModel(udo, model);
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var linesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WeightProcess.WeightDocumentLineSerializer();
            model.Lines = udo.Lines.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => linesSerializer.ToModel(row)).ToList();
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override IWeightDocument Update(IWeightDocument udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightDocument model)
        {
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Status != null) udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.WeightDocumentStatus)(model.U_Status.Value);
            if (model.U_EmpID != null) udo.U_EmpID = model.U_EmpID.Value;
            if (model.U_BaseRscLineNum != null) udo.U_BaseRscLineNum = model.U_BaseRscLineNum.Value;
            if (model.U_Source != null) udo.U_Source = model.U_Source;
            if (model.U_MorEntry != null) udo.U_MorEntry = model.U_MorEntry.Value;
            if (model.U_TerminalID != null) udo.U_TerminalID = model.U_TerminalID;
            UDFsToUdo(udo, model, true);

            if (model.Lines == null) model.Lines = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightDocumentLine>();
            var linesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WeightProcess.WeightDocumentLineSerializer();
            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in linesMasterBean.Where(row => !model.Lines.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Lines.DelRowAtPos(position);
            model.Lines.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = linesMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Lines.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    linesSerializer.Update(udo.Lines, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Lines.Add();
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                }
                linesSerializer.FillNew(udo.Lines, line);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override IWeightDocument FillNew(IWeightDocument udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightDocument model)
        {
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Status != null) udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.WeightDocumentStatus)(model.U_Status.Value);
            if (model.U_EmpID != null) udo.U_EmpID = model.U_EmpID.Value;
            if (model.U_BaseRscLineNum != null) udo.U_BaseRscLineNum = model.U_BaseRscLineNum.Value;
            if (model.U_Source != null) udo.U_Source = model.U_Source;
            if (model.U_MorEntry != null) udo.U_MorEntry = model.U_MorEntry.Value;
            if (model.U_TerminalID != null) udo.U_TerminalID = model.U_TerminalID;
            UDFsToUdo(udo, model, true);

            if (model.Lines == null) model.Lines = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightDocumentLine>();
            var linesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WeightProcess.WeightDocumentLineSerializer();
            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Lines.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Lines.Add();
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                }
                linesSerializer.FillNew(udo.Lines, line);
            });
            return udo;
        }
    }
}
