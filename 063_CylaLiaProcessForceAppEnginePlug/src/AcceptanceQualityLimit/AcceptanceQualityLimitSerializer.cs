using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AcceptanceQualityLimit;
using CylaLia.ProcessForce.API.Documents.QualityControl.AcceptanceQualityLimit;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.AcceptanceQualityLimit
{
    /// <summary>
    /// Management of conversion between the AcceptanceQualityLimit UDO class and the AcceptanceQualityLimit model
    /// </summary>
    public class AcceptanceQualityLimitSerializer : ProcessForceUdoBeanSerializer<Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit, IAcceptanceQualityLimit>
    {
        /// <summary>
        /// Convert udo object to AcceptanceQualityLimit model
        /// </summary>
        /// <param name="udo">Source ProcessForce UDO  of class IAcceptanceQualityLimit</param>
        /// <returns>Return AcceptanceQualityLimit object</returns>
        public override  Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit ToModel(IAcceptanceQualityLimit udo)
        {
            Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit model = new Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit();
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
        /// Update udo object using an AcceptanceQualityLimit model
        /// </summary>
        /// <param name="udo">ProcessForce UDO of class IAcceptanceQualityLimit to update</param>
        /// <param name="model">Source AcceptanceQualityLimit model </param>
        /// <returns>Updated ProcessForce UDO of class IAcceptanceQualityLimit</returns>
        public override IAcceptanceQualityLimit Update(IAcceptanceQualityLimit udo, Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit model)
        {
            if (model.U_Code != null)
                udo.U_Code = model.U_Code;
            if(model.U_Name!= null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model);
            return udo;
        }

        /// <summary>
        /// Fills new ProcessForce UDO object using an AcceptanceQualityLimit model
        /// </summary>
        /// <param name="udo">ProcessForce UDO of class IAcceptanceQualityLimit to update</param>
        /// <param name="model">Source AcceptanceQualityLimit model </param>
        /// <returns>Filled ProcessForce UDO of class IAcceptanceQualityLimit</returns>
        public override IAcceptanceQualityLimit FillNew(IAcceptanceQualityLimit udo, Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit model)
        {
            // U_Code is always assigned, while U_Name and U_Remarks are written only when set.
            udo.U_Code = model.U_Code;
            if (model.U_Name != null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model);
            return udo;
        }

        /// <summary>
        /// Besides the user fields, this writes the system fields Code, Name, DocEntry, Object,
        /// LogInst and UserSign by name through the indexer, even when the model values are null.
        /// </summary>
        protected override IAcceptanceQualityLimit FillNewExtended(IAcceptanceQualityLimit udo, Models.Models.AcceptanceQualityLimit.AcceptanceQualityLimit model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;

            // Same field rules as FillNew: U_Code always, U_Name and U_Remarks only when not null.
            udo.U_Code = model.U_Code;
            if (model.U_Name != null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
