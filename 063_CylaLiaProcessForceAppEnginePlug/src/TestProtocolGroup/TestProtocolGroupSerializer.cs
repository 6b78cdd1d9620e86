/*
 * Converts test protocol group records in both directions between the ProcessForce
 * ITestProtocolGroup UDO and the plugin's TestProtocolGroup model. It builds on the generic
 * ProcessForceUdoBeanSerializer base. ToModel copies the header fields out of the UDO, then calls
 * the base's UDFsToModel for user-defined fields. Update, FillNew and FillNewExtended write model
 * values back into a UDO they receive and then return. Each of the three copies the U_Grp fields
 * only when they are non-null, and each finishes with UDFsToUdo. Only FillNewExtended also writes
 * the key and system fields, which it does through the UDO's string indexer.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocolGroup
{
    public class TestProtocolGroupSerializer : ProcessForceUdoBeanSerializer
    <CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup.TestProtocolGroup, ITestProtocolGroup>
    {
        /// <summary>
        /// Every header value is copied as-is, nulls included, so the model mirrors the UDO exactly
        /// for these fields.
        /// </summary>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup.TestProtocolGroup ToModel(CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup udo)
        {
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup.TestProtocolGroup model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup.TestProtocolGroup();
            {
                model.Code = udo.Code;
                model.Name = udo.Name;
                model.DocEntry = udo.DocEntry;
                model.Object = udo.Object;
                model.LogInst = udo.LogInst;
                model.UserSign = udo.UserSign;
                model.U_GrpCode = udo.U_GrpCode;
                model.U_GrpName = udo.U_GrpName;
                model.U_GrpRemarks = udo.U_GrpRemarks;
            }
            // User-defined fields are copied after the fixed fields, through the base class, onto
            // the same model instance.
            this.UDFsToModel(udo, model);
            return model;
        }

        public override CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup Update(API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup.TestProtocolGroup model)
        {
            // A null in the model means "leave unchanged", so a partial model updates only the
            // fields it carries and cannot blank a field.
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            }
            if (model.U_GrpName != null)
            {
                udo.U_GrpName = model.U_GrpName;
            }
            if (model.U_GrpRemarks != null)
            {
                udo.U_GrpRemarks = model.U_GrpRemarks;
            }
            this.UDFsToUdo(udo, model, true);
            // Returns the same UDO instance it was given, now modified.
            return udo;
        }
        /// <summary>
        /// Body matches Update: the same null-skipping copy of the three group fields followed by
        /// UDFsToUdo.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup FillNew(API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup.TestProtocolGroup model)
        {
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            }
            if (model.U_GrpName != null)
            {
                udo.U_GrpName = model.U_GrpName;
            }
            if (model.U_GrpRemarks != null)
            {
                udo.U_GrpRemarks = model.U_GrpRemarks;
            }
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Code, Name, DocEntry, Object, LogInst and UserSign are written unconditionally through
        /// the indexer, nulls included, before the null-skipping group fields.
        /// </summary>
        protected override CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup FillNewExtended(API.Documents.QualityControl.TestProtocolGroup.ITestProtocolGroup udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup.TestProtocolGroup model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            }
            if (model.U_GrpName != null)
            {
                udo.U_GrpName = model.U_GrpName;
            }
            if (model.U_GrpRemarks != null)
            {
                udo.U_GrpRemarks = model.U_GrpRemarks;
            }
            this.UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
