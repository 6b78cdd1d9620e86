/*
 * Maps the checklist lines of a maintenance order route between the model class and the bean
 * child. ToModel builds a new model from the bean fields, converting the API enums for checkpoint
 * type, yes/no flags, follow-up source and order status into the model's nullable enums. Update,
 * FillNew and FillNewExtended all reach the parent maintenance order through
 * IAdvancedUDOChildBean. Each of them ties the line to the parent's current route task line before
 * copying each model field that is not null. FillNewExtended also writes the model's line number
 * first, and every method handles UDFs last.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    /// <summary>
    /// Child serializer for route checklist lines. The model side is RouteChecklist, and the bean
    /// side is IRouteChecklist.
    /// </summary>
    public class RouteChecklistSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.MaintenanceOrder.RouteChecklist, API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist>
    {
        public override Models.Models.MaintenanceOrder.RouteChecklist ToModel(API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist udoChild)
        {
            // Reads the parent and discards it. If udoChild is not an IAdvancedUDOChildBean, the
            // as-cast gives null and this line throws NullReferenceException. ToModel needs no
            // parent value, unlike the other three methods.
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            Models.Models.MaintenanceOrder.RouteChecklist model = new Models.Models.MaintenanceOrder.RouteChecklist();
            // Each field is copied without a check, so the model carries whatever the bean holds.
            model.U_Sequence = udoChild.U_Sequence;
            model.U_CheckCode = udoChild.U_CheckCode;
            model.U_CheckScope = udoChild.U_CheckScope;
            // Enum conversions keep the underlying numeric value. A model enum member matches a
            // bean member only where their numbers agree.
            model.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udoChild.U_Type);
            model.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RequiredEntry);
            model.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Done);
            model.U_MeterType = udoChild.U_MeterType;
            model.U_ReadingDocNo = udoChild.U_ReadingDocNo;
            model.U_Aspect = udoChild.U_Aspect;
            model.U_AspectDescription = udoChild.U_AspectDescription;
            model.U_PointType = udoChild.U_PointType;
            model.U_PointTypeDescription = udoChild.U_PointTypeDescription;
            model.U_MethodCode = udoChild.U_MethodCode;
            model.U_Condition = udoChild.U_Condition;
            model.U_Findings = udoChild.U_Findings;
            model.U_MICode = udoChild.U_MICode;
            // U_FollowUp, U_SourceFollowUp and U_MainOrderStatus use the same numeric enum
            // conversion as U_Type. U_MainOrderPriority is copied as is.
            model.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_FollowUp);
            model.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChild.U_SourceFollowUp);
            model.U_MemoFollowUp = udoChild.U_MemoFollowUp;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_TemplateMO = udoChild.U_TemplateMO;
            model.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MainOrderStatus);
            model.U_MainOrderPriority = udoChild.U_MainOrderPriority;
            // U_LineNum is read into the model here. Update and FillNew do not write it back; only
            // FillNewExtended does.
            model.U_LineNum = udoChild.U_LineNum;
            // UDFs are read last, after every fixed field is in the model.
            this.UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// A partial update of a checklist line. Fields whose model value is null keep the bean's
        /// value, while the route task link is rewritten on every call.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist Update(API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist udoChild, Models.Models.MaintenanceOrder.RouteChecklist model)
        {
            // The parent must be an IMaintenanceOrder. Any other parent makes parentUdo null, and
            // the next line then throws NullReferenceException.
            API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder parentUdo = (udoChild as IAdvancedUDOChildBean).Parent as API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder;
            // Links this checklist line to whichever route task line the parent's RouteTasks
            // collection currently points at, not to anything in the model. The link is therefore
            // right only if the caller has positioned that collection on the owning task before
            // calling.
            udoChild.U_RouteTaskLineNum = parentUdo.RouteTasks.U_LineNum;
            // The (int) cast runs only after the null check, so a missing sequence never reaches
            // it and the bean keeps its current sequence.
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }
            if (model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = model.U_CheckScope;
            }
            // Model enums are cast back to the API's CheckpointType, YesNoType, FollowUpSource and
            // MaintenanceOrderStatus by underlying value, the reverse of the casts in ToModel.
            if (model.U_Type != null)
            {
                udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)model.U_Type;
            }
            if (model.U_RequiredEntry != null)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_RequiredEntry;
            }
            if (model.U_Done != null)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Done;
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = model.U_MeterType;
            }
            if (model.U_ReadingDocNo != null)
            {
                udoChild.U_ReadingDocNo = model.U_ReadingDocNo;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_AspectDescription != null)
            {
                udoChild.U_AspectDescription = model.U_AspectDescription;
            }
            if (model.U_PointType != null)
            {
                udoChild.U_PointType = model.U_PointType;
            }
            if (model.U_PointTypeDescription != null)
            {
                udoChild.U_PointTypeDescription = model.U_PointTypeDescription;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = model.U_MethodCode;
            }
            if (model.U_Condition != null)
            {
                udoChild.U_Condition = model.U_Condition;
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_FollowUp != null)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_FollowUp;
            }
            if (model.U_SourceFollowUp != null)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)model.U_SourceFollowUp;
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
            if (model.U_MainOrderStatus != null)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)model.U_MainOrderStatus;
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = model.U_MainOrderPriority;
            }
            // UDFs are applied after the route task link and the fixed fields.
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Makes the same assignments as Update, including the route task link taken from the
        /// parent's current RouteTasks line. U_LineNum is left unset here as well.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist FillNew(API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist udoChild, Models.Models.MaintenanceOrder.RouteChecklist model)
        {
            // Uses the same parent lookup as Update. A parent that is not an IMaintenanceOrder
            // leaves parentUdo null, and the following line throws.
            API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder parentUdo = (udoChild as IAdvancedUDOChildBean).Parent as API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder;
            udoChild.U_RouteTaskLineNum = parentUdo.RouteTasks.U_LineNum;
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }
            if (model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = model.U_CheckScope;
            }
            if (model.U_Type != null)
            {
                udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)model.U_Type;
            }
            if (model.U_RequiredEntry != null)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_RequiredEntry;
            }
            if (model.U_Done != null)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Done;
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = model.U_MeterType;
            }
            if (model.U_ReadingDocNo != null)
            {
                udoChild.U_ReadingDocNo = model.U_ReadingDocNo;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_AspectDescription != null)
            {
                udoChild.U_AspectDescription = model.U_AspectDescription;
            }
            if (model.U_PointType != null)
            {
                udoChild.U_PointType = model.U_PointType;
            }
            if (model.U_PointTypeDescription != null)
            {
                udoChild.U_PointTypeDescription = model.U_PointTypeDescription;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = model.U_MethodCode;
            }
            if (model.U_Condition != null)
            {
                udoChild.U_Condition = model.U_Condition;
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_FollowUp != null)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_FollowUp;
            }
            if (model.U_SourceFollowUp != null)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)model.U_SourceFollowUp;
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
            if (model.U_MainOrderStatus != null)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)model.U_MainOrderStatus;
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = model.U_MainOrderPriority;
            }
            // UDFs are applied last, exactly as in Update.
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// An extended fill for new lines. It adds the model's line number to what FillNew writes,
        /// so the new bean line carries the number it has in the model.
        /// </summary>
        protected override API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist FillNewExtended(API.Documents.PlantMaintenance.MaintenanceOrder.IRouteChecklist udoChild, Models.Models.MaintenanceOrder.RouteChecklist model)
        {
            // The as-cast does not throw by itself. If the parent is not an IMaintenanceOrder,
            // parentUdo is null here, and the throw comes only at the RouteTasks read, after
            // U_LineNum has already been written.
            API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder parentUdo = (udoChild as IAdvancedUDOChildBean).Parent as API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder;
            // Written through the indexer without a null check, so a null model line number is
            // passed on unchanged. Of the three writing methods, only this one sets U_LineNum.
            udoChild["U_LineNum"] = model.U_LineNum;
            // The link is set from the parent's current RouteTasks line, as in Update and FillNew.
            udoChild.U_RouteTaskLineNum = parentUdo.RouteTasks.U_LineNum;
            // The remaining assignments match Update one for one, and each is skipped when its
            // model value is null.
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }
            if (model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = model.U_CheckScope;
            }
            if (model.U_Type != null)
            {
                udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)model.U_Type;
            }
            if (model.U_RequiredEntry != null)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_RequiredEntry;
            }
            if (model.U_Done != null)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Done;
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = model.U_MeterType;
            }
            if (model.U_ReadingDocNo != null)
            {
                udoChild.U_ReadingDocNo = model.U_ReadingDocNo;
            }
            if (model.U_Aspect != null)
            {
                udoChild.U_Aspect = model.U_Aspect;
            }
            if (model.U_AspectDescription != null)
            {
                udoChild.U_AspectDescription = model.U_AspectDescription;
            }
            if (model.U_PointType != null)
            {
                udoChild.U_PointType = model.U_PointType;
            }
            if (model.U_PointTypeDescription != null)
            {
                udoChild.U_PointTypeDescription = model.U_PointTypeDescription;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = model.U_MethodCode;
            }
            if (model.U_Condition != null)
            {
                udoChild.U_Condition = model.U_Condition;
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_FollowUp != null)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_FollowUp;
            }
            if (model.U_SourceFollowUp != null)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)model.U_SourceFollowUp;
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
            if (model.U_MainOrderStatus != null)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)model.U_MainOrderStatus;
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = model.U_MainOrderPriority;
            }
            // UDFs are applied last, after the line number, the link and all fixed fields.
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
