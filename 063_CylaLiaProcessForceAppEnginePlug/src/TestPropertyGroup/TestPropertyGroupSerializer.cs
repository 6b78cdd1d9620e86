/*
 * Converts a test property group, a header with no child rows, between ITestPropertyGroup and the
 * plugin model. ToModel copies the system fields and the group code, name and remarks, then calls
 * UDFsToModel. The three write paths differ in how much they set. Update writes only non-null
 * fields; FillNew writes the group code unconditionally and the name and remarks only when
 * present. FillNewExtended additionally writes the system fields through the string indexer.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.TestPropertyGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestPropertyGroup;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestPropertyGroup
{
    public class TestPropertyGroupSerializer : ProcessForceUdoBeanSerializer<Models.Models.TestPropertyGroup.TestPropertyGroup, ITestPropertyGroup>
    {

        public override Models.Models.TestPropertyGroup.TestPropertyGroup ToModel(ITestPropertyGroup udo)
        {
            var model = new Models.Models.TestPropertyGroup.TestPropertyGroup();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_TestPrpGrpCode = udo.U_TestPrpGrpCode;
            model.U_TestPrpGrpName = udo.U_TestPrpGrpName;
            model.U_TestPrpGrpRemarks = udo.U_TestPrpGrpRemarks;
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Code, name and remarks change only when the model supplies them.
        /// </summary>
        public override ITestPropertyGroup Update(ITestPropertyGroup udo, Models.Models.TestPropertyGroup.TestPropertyGroup model)
        {
            if (model.U_TestPrpGrpCode != null) udo.U_TestPrpGrpCode = model.U_TestPrpGrpCode;
            if (model.U_TestPrpGrpName != null) udo.U_TestPrpGrpName = model.U_TestPrpGrpName;
            if (model.U_TestPrpGrpRemarks != null) udo.U_TestPrpGrpRemarks = model.U_TestPrpGrpRemarks;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        public override ITestPropertyGroup FillNew(ITestPropertyGroup udo, Models.Models.TestPropertyGroup.TestPropertyGroup model)
        {
            // The group code is assigned even when null, so a new group always takes the model's
            // code, whereas Update keeps the object's code when the model omits it.
            udo.U_TestPrpGrpCode = model.U_TestPrpGrpCode;
            if (model.U_TestPrpGrpName != null) udo.U_TestPrpGrpName = model.U_TestPrpGrpName;
            if (model.U_TestPrpGrpRemarks != null) udo.U_TestPrpGrpRemarks = model.U_TestPrpGrpRemarks;
            UDFsToUdo(udo, model, true);
            return udo;
        }
        protected override ITestPropertyGroup FillNewExtended(ITestPropertyGroup udo, Models.Models.TestPropertyGroup.TestPropertyGroup model)
        {
            // These six system fields are copied without null checks, so a null model value is
            // passed to the indexer as it is.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_TestPrpGrpCode = model.U_TestPrpGrpCode;
            if (model.U_TestPrpGrpName != null) udo.U_TestPrpGrpName = model.U_TestPrpGrpName;
            if (model.U_TestPrpGrpRemarks != null) udo.U_TestPrpGrpRemarks = model.U_TestPrpGrpRemarks;
            // Every write path calls UDFsToUdo last, after the typed fields have been set.
            UDFsToUdo(udo, model, true);
            return udo;
        }

    }
}
