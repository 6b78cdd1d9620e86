/*
 * Converts one test protocol property line between the ProcessForce UDO child and the plugin
 * model, in both directions. Besides the fields of an item property line, it also carries Object
 * and U_UnitOfMeasure. ToModel reads the typed fields and the user-defined fields into a new
 * model. Update, FillNew and FillNewExtended write a model onto an existing child and return that
 * same child, skipping model fields that are null. Only FillNewExtended sets Object, LogInst and
 * U_LineNum.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public class TestProtocolPropertiesSerializer : ProcessForceUdoChildBeanSerializer<TestProtocolProperties, ITestProtocolProperties>
    {
        public TestProtocolPropertiesSerializer() : base()
        {
        }

        /// <summary>
        /// Creates a new model from the child. Numeric and date values become nullable model
        /// fields. ConditionType is cast by underlying number, so a child value of 1 yields the
        /// model member with value 1.
        /// </summary>
        public override TestProtocolProperties ToModel(ITestProtocolProperties udoChild)
        {
            // The as-cast needs udoChild to implement IAdvancedUDOChildBean; a null result makes
            // the Parent read throw.
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            var Result = new TestProtocolProperties
            {
                Object = udoChild.Object,
                LogInst = udoChild.LogInst,
                U_PrpCode = udoChild.U_PrpCode,
                U_Expression = (Enums.ConditionType?)udoChild.U_Expression,
                U_RangeValueFrom = (double?)udoChild.U_RangeValueFrom,
                U_RangeValueTo = (double?)udoChild.U_RangeValueTo,
                U_ValidFromDate = (System.DateTime?)udoChild.U_ValidFromDate,
                U_ValidToDate = (System.DateTime?)udoChild.U_ValidToDate,
                U_UnitOfMeasure = udoChild.U_UnitOfMeasure,
                U_RefCode = udoChild.U_RefCode,
                U_Remarks = udoChild.U_Remarks,
                U_Sequence = (int?)udoChild.U_Sequence
                , U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are copied last, into the Result that is returned.
            UDFsToModel(udoChild, Result);
            return Result;
        }

        /// <summary>
        /// Acts as a partial patch: a field is written only when the model holds a value. A model
        /// with U_RangeValueFrom 10, U_RangeValueTo null and U_UnitOfMeasure set writes the lower
        /// bound and the unit and keeps the stored upper bound. A null cannot clear a stored value.
        /// </summary>
        public override ITestProtocolProperties Update(ITestProtocolProperties udoChild, TestProtocolProperties model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            // The model enum is mapped to the API enum by numeric value, so both enums must agree
            // member by member.
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Performs the same conditional writes as Update, including the user-defined field step.
        /// </summary>
        public override ITestProtocolProperties FillNew(ITestProtocolProperties udoChild, TestProtocolProperties model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Writes Object, LogInst and U_LineNum by name through the indexer first. These have no
        /// null check, so they are set even when the model leaves them empty. The FillNew steps
        /// follow.
        /// </summary>
        protected override ITestProtocolProperties FillNewExtended(ITestProtocolProperties udoChild, TestProtocolProperties model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            // User-defined fields are written after the typed fields, with true passed as the
            // helper's third argument, as in the other write methods.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
