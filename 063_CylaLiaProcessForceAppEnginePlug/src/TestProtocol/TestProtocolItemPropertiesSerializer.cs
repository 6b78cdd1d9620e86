/*
 * Converts one test protocol item property line between the ProcessForce UDO child and the plugin
 * model, in both directions. ToModel reads the typed fields and the user-defined fields into a new
 * model. Update, FillNew and FillNewExtended write a model onto an existing child and return that
 * same child. The write methods copy only model fields that hold a value, so a sparse model acts
 * as a partial patch. FillNewExtended also sets LogInst and U_LineNum, which the other two leave
 * alone.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public class TestProtocolItemPropertiesSerializer : ProcessForceUdoChildBeanSerializer<TestProtocolItemProperties, ITestProtocolItemProperties>
    {
        public TestProtocolItemPropertiesSerializer() : base()
        {
        }

        /// <summary>
        /// Builds a new model from the child's current values. The enum cast converts by underlying
        /// number, so a ConditionType whose value is 2 becomes the model member whose value is 2.
        /// </summary>
        public override TestProtocolItemProperties ToModel(ITestProtocolItemProperties udoChild)
        {
            // udoChild must implement IAdvancedUDOChildBean; otherwise the as-cast yields null and
            // reading Parent throws before any field is copied.
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            var Result = new TestProtocolItemProperties
            {
                LogInst = udoChild.LogInst,
                U_PrpCode = udoChild.U_PrpCode,
                U_Expression = (Enums.ConditionType?)udoChild.U_Expression,
                U_RangeValueFrom = (double?)udoChild.U_RangeValueFrom,
                U_RangeValueTo = (double?)udoChild.U_RangeValueTo,
                U_ValidFromDate = (System.DateTime?)udoChild.U_ValidFromDate,
                U_ValidToDate = (System.DateTime?)udoChild.U_ValidToDate,
                U_RefCode = udoChild.U_RefCode,
                U_Remarks = udoChild.U_Remarks,
                U_Sequence = (int?)udoChild.U_Sequence
                , U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are added to the same Result instance after the typed ones, and
            // that instance is returned.
            UDFsToModel(udoChild, Result);
            return Result;
        }

        /// <summary>
        /// Each typed field is written only when the model holds a value. A model with U_Remarks
        /// null and U_Sequence 3 sets the sequence to 3 and keeps the stored remarks, so a null can
        /// never clear a stored value.
        /// </summary>
        public override ITestProtocolItemProperties Update(ITestProtocolItemProperties udoChild, TestProtocolItemProperties model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            // Maps the model enum back to the API enum by underlying number, the reverse of the
            // cast in ToModel.
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Its body matches Update field for field, including the null checks and the user-defined
        /// field step.
        /// </summary>
        public override ITestProtocolItemProperties FillNew(ITestProtocolItemProperties udoChild, TestProtocolItemProperties model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Writes LogInst and U_LineNum through the string-keyed indexer before the FillNew steps,
        /// with no null check, so they are set whether or not the model holds a value.
        /// </summary>
        protected override ITestProtocolItemProperties FillNewExtended(ITestProtocolItemProperties udoChild, TestProtocolItemProperties model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
