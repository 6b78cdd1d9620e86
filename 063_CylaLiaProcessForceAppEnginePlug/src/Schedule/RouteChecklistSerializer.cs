/*
 * Converts route checklist rows between the API IRouteChecklist child and the plugin's
 * RouteChecklist model. The field set matches the task checklist except that U_RouteTaskLineNum
 * takes the place of a task line number and there is no U_Sequence. ToModel copies all fields and
 * then user-defined fields. The three write methods copy back only fields the model sets, then
 * call UDFsToUdo. Of these, only FillNewExtended writes U_LineNum, by string key.
 */
using CylaLia.ProcessForce.API.Core;
using model = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    /// <summary>
    /// Binds the generic child-bean serializer to the RouteChecklist model and the IRouteChecklist
    /// interface.
    /// </summary>
    public class RouteChecklistSerializer : ProcessForceUdoChildBeanSerializer<model.RouteChecklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist>
    {
        public override model.RouteChecklist ToModel(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist udoChild)
        {
            // The child has to implement IAdvancedUDOChildBean. A child that does not makes this
            // line throw.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // Each enum is cast by its underlying number. The model enums must keep the same
            // numbering as the API's CheckpointType, YesNoType and FollowUpSource, or values shift
            // silently.
            var model = new model.RouteChecklist()

            {
				U_RouteTaskLineNum = udoChild.U_RouteTaskLineNum
				,U_CheckCode = udoChild.U_CheckCode
				,U_CheckScope = udoChild.U_CheckScope
				,U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udoChild.U_Type)
				,U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RequiredEntry)
				,U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Done)
				,U_MeterType = udoChild.U_MeterType
				,U_Findings = udoChild.U_Findings
				,U_MICode = udoChild.U_MICode
				,U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_FollowUp)
				,U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChild.U_SourceFollowUp)
				,U_MemoFollowUp = udoChild.U_MemoFollowUp
				,U_Remarks = udoChild.U_Remarks
				,U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are merged into the model after the fixed fields are filled.
            UDFsToModel(udoChild, model);

            return (model);
        }

        /// <summary>
        /// Writes the model onto an existing row, skipping every null. For example,
        /// U_RouteTaskLineNum = 4 with U_Findings = null updates the route task line to 4 and keeps
        /// the previous findings. A field therefore cannot be emptied through this method, and
        /// U_LineNum is not written.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist Update(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist udoChild, model.RouteChecklist model)
        {
            // Same IAdvancedUDOChildBean precondition as ToModel.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
			if(model.U_RouteTaskLineNum.HasValue)
			{
				// The nullable is unwrapped only after HasValue succeeds, so the cast cannot fail
				// on a missing value.
				udoChild.U_RouteTaskLineNum = (int)model.U_RouteTaskLineNum;
			}
			if(model.U_CheckCode != null)
			{
                udoChild.U_CheckCode = model.U_CheckCode;
			}
			if(model.U_CheckScope != null)
			{
                udoChild.U_CheckScope = model.U_CheckScope;
			}
			if(model.U_Type.HasValue)
			{
				// This cast reverses the one in ToModel and carries the same underlying number
				// back.
				udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value);
			}
			if(model.U_RequiredEntry.HasValue)
			{
				udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
			}
			if(model.U_Done.HasValue)
			{
				udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
			}
			if(model.U_MeterType != null)
			{
                udoChild.U_MeterType = model.U_MeterType;
			}
			if(model.U_Findings != null)
			{
                udoChild.U_Findings = model.U_Findings;
			}
			if(model.U_MICode != null)
			{
                udoChild.U_MICode = model.U_MICode;
			}
			if(model.U_FollowUp.HasValue)
			{
				udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
			}
			if(model.U_SourceFollowUp.HasValue)
			{
				udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
			}
			if(model.U_MemoFollowUp != null)
			{
                udoChild.U_MemoFollowUp = model.U_MemoFollowUp;
			}
			if(model.U_Remarks != null)
			{
                udoChild.U_Remarks = model.U_Remarks;
			}

            // User-defined fields are written last, after all the fixed fields.
            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }

        /// <summary>
        /// Applies Update's null-skipping writes to a newly created child. Fields left null keep
        /// the new row's starting values.
        /// </summary>
        public override API.Documents.PlantMaintenance.Schedule.IRouteChecklist FillNew(API.Documents.PlantMaintenance.Schedule.IRouteChecklist udoChild, model.RouteChecklist model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
			if(model.U_RouteTaskLineNum.HasValue)
			{
				udoChild.U_RouteTaskLineNum = (int)model.U_RouteTaskLineNum;
			}
			if(model.U_CheckCode != null)
			{
                udoChild.U_CheckCode = model.U_CheckCode;
			}
			if(model.U_CheckScope != null)
			{
                udoChild.U_CheckScope = model.U_CheckScope;
			}
			if(model.U_Type.HasValue)
			{
				udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value);
			}
			if(model.U_RequiredEntry.HasValue)
			{
				udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
			}
			if(model.U_Done.HasValue)
			{
				udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
			}
			if(model.U_MeterType != null)
			{
                udoChild.U_MeterType = model.U_MeterType;
			}
			if(model.U_Findings != null)
			{
                udoChild.U_Findings = model.U_Findings;
			}
			if(model.U_MICode != null)
			{
                udoChild.U_MICode = model.U_MICode;
			}
			if(model.U_FollowUp.HasValue)
			{
				udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
			}
			if(model.U_SourceFollowUp.HasValue)
			{
				udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
			}
			if(model.U_MemoFollowUp != null)
			{
                udoChild.U_MemoFollowUp = model.U_MemoFollowUp;
			}
			if(model.U_Remarks != null)
			{
                udoChild.U_Remarks = model.U_Remarks;
			}

            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }

        /// <summary>
        /// FillNew plus U_LineNum, which only this method writes.
        /// </summary>
        protected override API.Documents.PlantMaintenance.Schedule.IRouteChecklist FillNewExtended(API.Documents.PlantMaintenance.Schedule.IRouteChecklist udoChild, model.RouteChecklist model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // The child must implement IUDOChildBean, or udoBean is null and the next line throws.
            var udoBean  = udoChild as IUDOChildBean;
            // Set by string key and without a null check, before any typed field.
            udoBean["U_LineNum"] = model.U_LineNum;

			if(model.U_RouteTaskLineNum.HasValue)
			{
				udoChild.U_RouteTaskLineNum = (int)model.U_RouteTaskLineNum;
			}
			if(model.U_CheckCode != null)
			{
                udoChild.U_CheckCode = model.U_CheckCode;
			}
			if(model.U_CheckScope != null)
			{
                udoChild.U_CheckScope = model.U_CheckScope;
			}
			if(model.U_Type.HasValue)
			{
				udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value);
			}
			if(model.U_RequiredEntry.HasValue)
			{
				udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
			}
			if(model.U_Done.HasValue)
			{
				udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
			}
			if(model.U_MeterType != null)
			{
                udoChild.U_MeterType = model.U_MeterType;
			}
			if(model.U_Findings != null)
			{
                udoChild.U_Findings = model.U_Findings;
			}
			if(model.U_MICode != null)
			{
                udoChild.U_MICode = model.U_MICode;
			}
			if(model.U_FollowUp.HasValue)
			{
				udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
			}
			if(model.U_SourceFollowUp.HasValue)
			{
				udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
			}
			if(model.U_MemoFollowUp != null)
			{
                udoChild.U_MemoFollowUp = model.U_MemoFollowUp;
			}
			if(model.U_Remarks != null)
			{
                udoChild.U_Remarks = model.U_Remarks;
			}

            // Same final user-defined field step as the other write paths.
            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }
    }
}
