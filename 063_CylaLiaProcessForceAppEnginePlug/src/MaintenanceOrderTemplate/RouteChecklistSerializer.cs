/*
 * Maps route checklist child rows of a maintenance order template UDO to and from the
 * RouteChecklist plugin model. ToModel reads each typed field from the row and converts API enums
 * to model enums by numeric value. It then hands the UDF part to the base class. Update and
 * FillNew share one body: each first ties the row to the parent template's RouteTasks line number,
 * then copies only the model values that are set, so a null value leaves that UDO field as it was.
 * Both require a child whose parent is an IMaintenanceOrderTemplate.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public class RouteChecklistSerializer : ProcessForceUdoChildBeanSerializer<RouteChecklist,IRouteChecklist>
    {
        /// <summary>
        /// Builds a new model straight from the row. Each enum cast converts by underlying value,
        /// so an API member numbered 1 becomes the model member numbered 1, and the two enum types
        /// must keep matching numbers. U_RouteTaskLineNum is not copied into the model.
        /// </summary>
        public override RouteChecklist ToModel(IRouteChecklist udoChild)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            // Optional fields such as U_RequiredEntry, U_FollowUp, U_SourceFollowUp and
            // U_MainOrderStatus get nullable enum casts, while U_Type and U_Done get non-nullable
            // ones.
            var model = new RouteChecklist
            {
                U_Sequence = udoChild.U_Sequence,
                U_CheckCode = udoChild.U_CheckCode,
                U_CheckScope = udoChild.U_CheckScope,
                U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoChild.U_Type),
                U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RequiredEntry),
                U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Done),
                U_MeterType = udoChild.U_MeterType,
                U_Aspect = udoChild.U_Aspect,
                U_AspectDescription = udoChild.U_AspectDescription,
                U_PointType = udoChild.U_PointType,
                U_PointTypeDescription = udoChild.U_PointTypeDescription,
                U_Findings = udoChild.U_Findings,
                U_MICode = udoChild.U_MICode,
                U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_FollowUp),
                U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChild.U_SourceFollowUp),
                U_MemoFollowUp = udoChild.U_MemoFollowUp,
                U_Remarks = udoChild.U_Remarks,
                U_TemplateMO = udoChild.U_TemplateMO,
                U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MainOrderStatus),
                U_MainOrderPriority = udoChild.U_MainOrderPriority,
                U_LineNum = udoChild.U_LineNum,
            };
            // The base-class UDF step runs last, on the fully built model.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Applies a partial update: a property is written only when the model's string is non-null
        /// or its nullable has a value, so a model carrying only changed fields leaves the rest
        /// intact. U_Type, U_Done, U_LineNum and the two description fields are read by ToModel but
        /// never written here.
        /// </summary>
        public override IRouteChecklist Update(IRouteChecklist udoChild, RouteChecklist model)
        {
            // Both the child and its parent must implement the cast interfaces; otherwise an
            // as-cast yields null and a NullReferenceException follows on the next access.
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            // Set unconditionally and before any model field, so the row points at the parent's
            // RouteTasks U_LineNum whatever the model holds.
            udoChild.U_RouteTaskLineNum = parent.RouteTasks.U_LineNum;
            // Example: a model with U_Sequence null and U_CheckCode "C1" changes only U_CheckCode,
            // and the stored sequence stays.
            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if(model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = model.U_CheckScope;
            }
            if (model.U_RequiredEntry.HasValue)
            {
                // Model enum to API enum by numeric value, the reverse of the cast in ToModel.
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = model.U_MeterType;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_PointType != null)
            {
                udoChild.U_PointType = model.U_PointType;
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_FollowUp.HasValue)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            }
            if (model.U_SourceFollowUp.HasValue)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            }
            if (model.U_MemoFollowUp != null)
            {
                udoChild.U_MemoFollowUp = model.U_MemoFollowUp;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = model.U_TemplateMO;
            }
            // A set status becomes the API MaintenanceOrderStatus member with the same number; a
            // null status leaves the row's status unchanged.
            if (model.U_MainOrderStatus.HasValue)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = model.U_MainOrderPriority;
            }
            // UDF values are applied after the typed fields; the third argument is true in both
            // Update and FillNew.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same body as Update. On a newly created row, any field whose model value is null keeps
        /// the value the new row starts with.
        /// </summary>
        public override IRouteChecklist FillNew(IRouteChecklist udoChild, RouteChecklist model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            // Same parent link as in Update, set before the model fields.
            udoChild.U_RouteTaskLineNum = parent.RouteTasks.U_LineNum;
            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if(model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = model.U_CheckScope;
            }
            if (model.U_RequiredEntry.HasValue)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = model.U_MeterType;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_PointType != null)
            {
                udoChild.U_PointType = model.U_PointType;
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_FollowUp.HasValue)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            }
            if (model.U_SourceFollowUp.HasValue)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            }
            if (model.U_MemoFollowUp != null)
            {
                udoChild.U_MemoFollowUp = model.U_MemoFollowUp;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = model.U_TemplateMO;
            }
            if (model.U_MainOrderStatus.HasValue)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = model.U_MainOrderPriority;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
