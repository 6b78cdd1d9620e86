/*
 * Converts sampling tables between the plugin's SamplingTable model and the ISamplingTable bean.
 * ToModel copies the header identifiers and the three U_ fields, then the user-defined fields. The
 * writers copy U_Name and U_Remarks only when they are not null, and each writer ends with the
 * shared UDF copy using patch: true.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using CylaLia.ProcessForce.API.Documents.QualityControl.SamplingTable;
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SamplingTable;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SamplingTable
{
    public class SamplingTableSerializer : ProcessForceUdoBeanSerializer<Models.Models.SamplingTable.SamplingTable, ISamplingTable>
    {
        public override Models.Models.SamplingTable.SamplingTable ToModel(ISamplingTable udo)
        {
            var model = new Models.Models.SamplingTable.SamplingTable();
            // Header columns such as Code, DocEntry and UserSign are read here, but only
            // FillNewExtended writes them back.
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_Code = udo.U_Code;
            model.U_Name = udo.U_Name;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// U_Code, U_Name and U_Remarks are skipped when null, so a partial model keeps the stored
        /// values.
        /// </summary>
        public override ISamplingTable Update(ISamplingTable udo, Models.Models.SamplingTable.SamplingTable model)
        {
            if(model.U_Code != null)
            {
                udo.U_Code = model.U_Code;
            }
            if(model.U_Name != null)
            {
                udo.U_Name = model.U_Name;
            }
            if(model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, patch: true);
            return udo;
        }

        public override ISamplingTable FillNew(ISamplingTable udo, Models.Models.SamplingTable.SamplingTable model)
        {
            // Unlike Update, FillNew copies U_Code without a null check. A model with no code
            // therefore writes null into the new record instead of keeping the bean's default.
            udo.U_Code = model.U_Code;
            if(model.U_Name != null)
            {
                udo.U_Name = model.U_Name;
            }
            if(model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, patch: true);
            return udo;
        }

        protected override ISamplingTable FillNewExtended(ISamplingTable udo, Models.Models.SamplingTable.SamplingTable model)
        {
            // The identifier and audit columns are set through the string indexer, each copied
            // from the model without a null check. The same field handling that FillNew uses
            // follows.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_Code = model.U_Code;
            if(model.U_Name != null)
            {
                udo.U_Name = model.U_Name;
            }
            if(model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, patch: true);
            return udo;
        }
    }
}
