/*
 * Maps test protocol resource lines between the plugin's model class and the ProcessForce bean
 * interface, in both directions. ToModel copies the bean's fields into a new model. Update,
 * FillNew and FillNewExtended write onto the bean they are given and return that same bean. These
 * write methods copy only non-null model values, so a null field leaves the bean's current value
 * in place. Each method finishes with a base-class UDF call after the typed fields are handled.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using P = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public class TestProtocolResourcesSerializer : ProcessForceUdoChildBeanSerializer<P.TestProtocolResources, ITestProtocolResources>
    {
        /// <summary>
        /// Builds a new model from the bean. U_LineNum is read through the IUDOChildBean view
        /// rather than through ITestProtocolResources.
        /// </summary>
        public override P.TestProtocolResources ToModel(ITestProtocolResources udoChild)
        {
            var parent = ((object)udoChild as IAdvancedUDOChildBean).Parent;

            P.TestProtocolResources i = new P.TestProtocolResources
            {
                Object = udoChild.Object,
                LogInst = udoChild.LogInst,
                   U_RscCode = udoChild.U_RscCode,
                U_ValidFrom = udoChild.U_ValidFrom,
                U_ValidTo = udoChild.U_ValidTo,
                U_Quantity = udoChild.U_Quantity,
                U_Remarks = udoChild.U_Remarks,
                U_WhsCode = udoChild.U_WhsCode,
                U_LineNum = ((IUDOChildBean)udoChild).U_LineNum
            };

            // The base-class UDF step runs after the typed fields are set and receives the same
            // model instance that is returned.
            UDFsToModel(udoChild, i);
            return i;
        }

        /// <summary>
        /// Acts as a partial update. For example, a model with U_Remarks = null and U_Quantity = 5
        /// changes only the quantity, to 5.0, and leaves the bean's remarks as they were.
        /// </summary>
        public override ITestProtocolResources Update(ITestProtocolResources udoChild, P.TestProtocolResources model)
        {
            var parent = ((object)udoChild as IAdvancedUDOChildBean).Parent;

            
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            // The nullable model quantity is unwrapped and cast to double before it is assigned to
            // the bean.
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            // The true flag is passed on every write path in this class; its meaning lies in the
            // base class.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Follows the same field rules as Update. Object, LogInst and U_LineNum are not written
        /// here.
        /// </summary>
        public override ITestProtocolResources FillNew(ITestProtocolResources udoChild, P.TestProtocolResources model)
        {
            var parent = ((object)udoChild as IAdvancedUDOChildBean).Parent;

            
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Unlike FillNew, this writes Object, LogInst and U_LineNum through the bean's string
        /// indexer with no null check, so null model values are passed to the bean rather than
        /// skipped.
        /// </summary>
        protected override ITestProtocolResources FillNewExtended(ITestProtocolResources udoChild, P.TestProtocolResources model)
        {
            var parent = ((object)udoChild as IAdvancedUDOChildBean).Parent;

            
            ((IUDOChildBean)udoChild)["Object"] = model.Object;
            ((IUDOChildBean)udoChild)["LogInst"] = model.LogInst;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            // The typed fields from here on keep the null-skip rule used by Update and FillNew.
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
