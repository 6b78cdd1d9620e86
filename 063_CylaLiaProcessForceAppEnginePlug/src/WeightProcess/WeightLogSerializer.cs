using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.WeightProcess
{
    /// <summary>
    /// Maps the WeightLog object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class WeightLogSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightLog, IWeightLog>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightLog ToModel(IWeightLog udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightLog();
            model.Code = udo.Code;
            model.U_EmpID = udo.U_EmpID;
            model.U_Date = udo.U_Date;
            model.U_Time = udo.U_Time;
            model.U_Nett = udo.U_Nett;
            model.U_Gross = udo.U_Gross;
            model.U_WeightScaleSerialNumber = udo.U_WeightScaleSerialNumber;
            model.U_WeightScaleName = udo.U_WeightScaleName;
            model.U_PDC_ID = udo.U_PDC_ID;
            model.U_ComputerName = udo.U_ComputerName;
            model.U_WholeMessage = udo.U_WholeMessage;
            model.U_SourceEntry = udo.U_SourceEntry;
            model.U_SourceLineNum = udo.U_SourceLineNum;
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override IWeightLog Update(IWeightLog udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightLog model)
        {
            if (model.U_EmpID != null) udo.U_EmpID = model.U_EmpID.Value;
            if (model.U_Date != null) udo.U_Date = model.U_Date.Value;
            if (model.U_Time != null) udo.U_Time = model.U_Time.Value;
            if (model.U_Nett != null) udo.U_Nett = model.U_Nett.Value;
            if (model.U_Gross != null) udo.U_Gross = model.U_Gross.Value;
            if (model.U_WeightScaleSerialNumber != null) udo.U_WeightScaleSerialNumber = model.U_WeightScaleSerialNumber;
            if (model.U_WeightScaleName != null) udo.U_WeightScaleName = model.U_WeightScaleName;
            if (model.U_PDC_ID != null) udo.U_PDC_ID = model.U_PDC_ID;
            if (model.U_ComputerName != null) udo.U_ComputerName = model.U_ComputerName;
            if (model.U_WholeMessage != null) udo.U_WholeMessage = model.U_WholeMessage;
            if (model.U_SourceEntry != null) udo.U_SourceEntry = model.U_SourceEntry.Value;
            if (model.U_SourceLineNum != null) udo.U_SourceLineNum = model.U_SourceLineNum.Value;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override IWeightLog FillNew(IWeightLog udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess.WeightLog model)
        {
            if (model.Code != null) udo.Code = model.Code.Value;
            if (model.U_EmpID != null) udo.U_EmpID = model.U_EmpID.Value;
            if (model.U_Date != null) udo.U_Date = model.U_Date.Value;
            if (model.U_Time != null) udo.U_Time = model.U_Time.Value;
            if (model.U_Nett != null) udo.U_Nett = model.U_Nett.Value;
            if (model.U_Gross != null) udo.U_Gross = model.U_Gross.Value;
            if (model.U_WeightScaleSerialNumber != null) udo.U_WeightScaleSerialNumber = model.U_WeightScaleSerialNumber;
            if (model.U_WeightScaleName != null) udo.U_WeightScaleName = model.U_WeightScaleName;
            if (model.U_PDC_ID != null) udo.U_PDC_ID = model.U_PDC_ID;
            if (model.U_ComputerName != null) udo.U_ComputerName = model.U_ComputerName;
            if (model.U_WholeMessage != null) udo.U_WholeMessage = model.U_WholeMessage;
            if (model.U_SourceEntry != null) udo.U_SourceEntry = model.U_SourceEntry.Value;
            if (model.U_SourceLineNum != null) udo.U_SourceLineNum = model.U_SourceLineNum.Value;
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
