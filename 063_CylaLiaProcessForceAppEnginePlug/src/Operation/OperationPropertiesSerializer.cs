/*
 * Converts one operation-property child row between the ProcessForce UDO child interface
 * IOperationProperties and the plugin's OperationProperties model. ToModel reads every mapped
 * column. Update, FillNew and FillNewExtended write back only the model values that are present,
 * so a null property leaves the UDO column as it was. The two enum types are converted by numeric
 * cast. U_OprCode and U_LineNum are written only by FillNewExtended, through the string indexer.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Operation
{
    public class OperationPropertiesSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.Operation.OperationProperties, IOperationProperties>
    {
        /// <summary>
        /// Copies every column, including U_OprCode and U_LineNum, with no null checks, so the
        /// model mirrors the row exactly. UDFsToModel runs after the fixed columns are set.
        /// </summary>
        public override Models.Models.Operation.OperationProperties ToModel(IOperationProperties udoChild)
        {
            // udoChild must also implement IAdvancedUDOChildBean; otherwise the as-cast yields
            // null and reading Parent throws a NullReferenceException before any mapping happens.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            Models.Models.Operation.OperationProperties model = new Models.Models.Operation.OperationProperties();
            model.U_PrpCode = udoChild.U_PrpCode;
            model.U_OprCode = udoChild.U_OprCode;
            // The API enum is cast to the model enum by underlying number: an API value of 1
            // becomes whichever model ConditionType member is 1. The two enums must keep matching
            // numeric values.
            model.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType);
            model.U_PrpConValue = udoChild.U_PrpConValue;
            model.U_PrpConValueTo = udoChild.U_PrpConValueTo;
            model.U_UnitOfMeasure = udoChild.U_UnitOfMeasure;
            model.U_WordCode = udoChild.U_WordCode;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// Works as a partial update, where a null string or an empty nullable on the model keeps
        /// the current UDO value. U_OprCode and U_LineNum are never written here, so an update
        /// cannot move a row to another operation or renumber it.
        /// </summary>
        public override IOperationProperties Update(IOperationProperties udoChild, Models.Models.Operation.OperationProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (null != model.U_PrpCode)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                // This is the reverse numeric cast from model enum to API enum, so it relies on
                // the same numeric alignment as ToModel.
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue.HasValue)
            {
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (null != model.U_UnitOfMeasure)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (null != model.U_WordCode)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (null != model.U_Remarks)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Maps the same columns with the same guards as Update. A change to one of these methods
        /// should be mirrored in the other and in FillNewExtended.
        /// </summary>
        public override IOperationProperties FillNew(IOperationProperties udoChild, Models.Models.Operation.OperationProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (null != model.U_PrpCode)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue.HasValue)
            {
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (null != model.U_UnitOfMeasure)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (null != model.U_WordCode)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (null != model.U_Remarks)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override IOperationProperties FillNewExtended(IOperationProperties udoChild, Models.Models.Operation.OperationProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			// The key columns are written through the indexer with no null check, unlike the
			// guarded typed properties that follow.
			udoChild["U_OprCode"] = model.U_OprCode;
			udoChild["U_LineNum"] = model.U_LineNum;
			if (null != model.U_PrpCode)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue.HasValue)
            {
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (null != model.U_UnitOfMeasure)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (null != model.U_WordCode)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (null != model.U_Remarks)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
