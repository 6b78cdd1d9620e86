/*
 * Converts routing operation property rows between the plugin's RoutingOperationProperties model
 * and the IRoutingOperationProperties child bean, in both directions. ToModel copies the row's
 * stored columns into a new model and then adds user-defined fields. Update, FillNew and
 * FillNewExtended write a model onto a bean. Each of them skips any model field that is null, so
 * the bean keeps its current value for that field. All three writers first reach the parent
 * routing through IAdvancedUDOChildBean and stamp the operation code from its Operations
 * collection onto the row, so the bean must already sit under an IRouting parent. FillNewExtended
 * also writes the key and bookkeeping columns through the string indexer.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing;
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing
{
    public class RoutingOperationPropertiesSerializer : ProcessForceUdoChildBeanSerializer<RoutingOperationProperties, IRoutingOperationProperties>
    {
        public override RoutingOperationProperties ToModel(IRoutingOperationProperties udoChild)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new RoutingOperationProperties();
            // Only the row's own columns are copied. U_RtgOprCode, which the writers take from the
            // parent routing, is not read back into the model.
            model.U_PrpCode = udoChild.U_PrpCode;
            model.Code = udoChild.Code;
            model.Object = udoChild.Object;
            model.LogInst = udoChild.LogInst;
            // The cast into the nullable model enum keeps the numeric value. The API and model
            // ConditionType enums must therefore number matching members alike, and a value with
            // no matching member passes through as its bare number.
            model.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType);
            model.U_PrpConValue = udoChild.U_PrpConValue;
            model.U_PrpConValueTo = udoChild.U_PrpConValueTo;
            model.U_UnitOfMeasure = udoChild.U_UnitOfMeasure;
            model.U_WordCode = udoChild.U_WordCode;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied through the inherited helper after the fixed columns
            // are set.
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IRoutingOperationProperties Update(IRoutingOperationProperties udoChild, RoutingOperationProperties model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The parent is read with an 'as' cast. A parent that is not an IRouting gives a null
            // Master, and the next line then throws a NullReferenceException, so only rows that
            // belong to a routing may be passed in.
            var Master = Parent as IRouting;
            // The operation code comes from whatever value the routing's Operations collection
            // exposes when this runs, not from the model, and it is rewritten on every update.
            udoChild.U_RtgOprCode = Master.Operations.U_RtgOprCode;

            // A field is written only when the model carries a value. A null leaves the stored
            // column untouched, but an empty string is not null and does overwrite it.
            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType != null)
            {
                // Converting back to the API enum is also by numeric value, mirroring the cast in
                // ToModel.
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue != null)
            {
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo != null)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }

        public override IRoutingOperationProperties FillNew(IRoutingOperationProperties udoChild, RoutingOperationProperties model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var Master = Parent as IRouting;
            // FillNew repeats Update step for step, null checks included. A new row therefore
            // keeps the bean's defaults for every field the model leaves null.
            udoChild.U_RtgOprCode = Master.Operations.U_RtgOprCode;

            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType != null)
            {
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue != null)
            {
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo != null)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }

        protected override IRoutingOperationProperties FillNewExtended(IRoutingOperationProperties udoChild, RoutingOperationProperties model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var Master = Parent as IRouting;
            // Code, Object and LogInst go through the string indexer rather than typed setters.
            // They are copied from the model as they are, null included, unlike the guarded fields
            // below.
            udoChild["Code"] = model.Code;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            // U_RtgCode and U_RtgOprCode both come from the parent routing's Operations
            // collection, so the new row is tied to the routing and operation it sits under rather
            // than to anything in the model.
            udoChild["U_RtgCode"] = Master.Operations.U_RtgCode;
            // U_LineNum is copied unconditionally here. Update and FillNew never touch it.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_RtgOprCode = Master.Operations.U_RtgOprCode;

            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType != null)
            {
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue != null)
            {
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo != null)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }
    }
}
