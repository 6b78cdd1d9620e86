using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Inventory.Substitute;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute
{
    /// <summary>
    /// Maps one SubstituteBomConfiguration row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class SubstituteBomConfigurationSerializer : ProcessForceUdoChildBeanSerializer<SubstituteBomConfiguration, ISubstituteBomConfiguration>
    {
        /// <summary>
        /// Copies every stored field, including U_LineNum, into a new model, then adds the
        /// user-defined fields on top.
        /// </summary>
        public override SubstituteBomConfiguration ToModel(ISubstituteBomConfiguration udoChild)
        {
            var model = new SubstituteBomConfiguration();
            model.U_ParentLineNo = udoChild.U_ParentLineNo;
            model.U_ParentRevCode = udoChild.U_ParentRevCode;
            model.U_BomCode = udoChild.U_BomCode;
            model.U_BomRevCode = udoChild.U_BomRevCode;
            // The row and the model use different YesNoType enums, so the value is carried across
            // by its underlying number. A member missing from the model enum would still pass
            // through as a bare number.
            model.U_DisableSubs = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_DisableSubs);
            model.U_ValidFrom = udoChild.U_ValidFrom;
            model.U_ValidTo = udoChild.U_ValidTo;
            model.U_Ratio = udoChild.U_Ratio;
            model.U_BomRemarks = udoChild.U_BomRemarks;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override ISubstituteBomConfiguration Update(ISubstituteBomConfiguration udoChild, SubstituteBomConfiguration model)
        {
            // A null model field means "not sent", so Update can change a value but never clear
            // one back to null.
            if (model.U_ParentLineNo != null) udoChild.U_ParentLineNo = model.U_ParentLineNo;
            if (model.U_ParentRevCode != null) udoChild.U_ParentRevCode = model.U_ParentRevCode;
            if (model.U_BomCode != null) udoChild.U_BomCode = model.U_BomCode;
            if (model.U_BomRevCode != null) udoChild.U_BomRevCode = model.U_BomRevCode;
            if (model.U_DisableSubs != null) udoChild.U_DisableSubs = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DisableSubs.Value);
            // The model dates are nullable, so .Value is read only after the null check has
            // passed.
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Ratio != null) udoChild.U_Ratio = model.U_Ratio.Value;
            if (model.U_BomRemarks != null) udoChild.U_BomRemarks = model.U_BomRemarks;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same null-skipping mapping as Update, applied to a fresh row. Fields the model leaves
        /// null keep the new row's defaults, and U_LineNum is never written here.
        /// </summary>
        public override ISubstituteBomConfiguration FillNew(ISubstituteBomConfiguration udoChild, SubstituteBomConfiguration model)
        {
            if (model.U_ParentLineNo != null) udoChild.U_ParentLineNo = model.U_ParentLineNo;
            if (model.U_ParentRevCode != null) udoChild.U_ParentRevCode = model.U_ParentRevCode;
            if (model.U_BomCode != null) udoChild.U_BomCode = model.U_BomCode;
            if (model.U_BomRevCode != null) udoChild.U_BomRevCode = model.U_BomRevCode;
            if (model.U_DisableSubs != null) udoChild.U_DisableSubs = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DisableSubs.Value);
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Ratio != null) udoChild.U_Ratio = model.U_Ratio.Value;
            if (model.U_BomRemarks != null) udoChild.U_BomRemarks = model.U_BomRemarks;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
