/*
 * Converts plant-maintenance schedule checklist rows between the API IChecklist child and the
 * plugin's Checklist model. ToModel reads every fixed field, including U_LineNum, into a new model
 * and then calls UDFsToModel for user-defined fields. Update, FillNew and FillNewExtended write in
 * the other direction one field at a time, and a null model value leaves the target field as it
 * was. Each of the three ends with UDFsToUdo. Only FillNewExtended writes U_LineNum, and it does
 * so through the bean's string indexer before the typed fields.
 */
using CylaLia.ProcessForce.API.Core;
using model = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    /// <summary>
    /// Binds the generic child-bean serializer to the Checklist model and the IChecklist API
    /// interface.
    /// </summary>
    public class ChecklistSerializer : ProcessForceUdoChildBeanSerializer<model.Checklist, CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist>
    {
        public override model.Checklist ToModel(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist udoChild)
        {
            // The child must also implement IAdvancedUDOChildBean. If it does not, the as-cast
            // yields null and reading Parent throws before any field is read.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // The enum fields are converted with a cast, which keeps the underlying number. The
            // model's CheckpointType, YesNoType and FollowUpSource must therefore match the API
            // enums value for value: an API member numbered 1 becomes the model member numbered 1.
            var model = new model.Checklist()

            {
				U_TaskLineNum = udoChild.U_TaskLineNum
				,U_Sequence = udoChild.U_Sequence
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
            // User-defined fields are added only after all the fixed fields are set, so the
            // returned model holds both.
            UDFsToModel(udoChild, model);

            return (model);
        }

        /// <summary>
        /// Applies a model to an existing child as a partial update: a field is written only when
        /// the model carries a value. For example, U_Sequence = 3 with U_Remarks = null sets the
        /// sequence to 3 and leaves the remarks untouched. A field cannot be cleared to null this
        /// way, and U_LineNum is never written here.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist Update(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist udoChild, model.Checklist model)
        {
            // Same precondition as in ToModel: a child without IAdvancedUDOChildBean throws here
            // before anything is written.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
			if(model.U_TaskLineNum.HasValue)
			{
				// The explicit cast unwraps the nullable. It runs only after HasValue has been
				// checked, so it cannot throw for a missing value.
				udoChild.U_TaskLineNum = (int)model.U_TaskLineNum;
			}
			if(model.U_Sequence.HasValue)
			{
				udoChild.U_Sequence = (int)model.U_Sequence;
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
				// Converts back by underlying number, the reverse of the cast in ToModel.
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

            // User-defined fields are written last, after all the fixed fields, with the same true
            // argument used by FillNew and FillNewExtended.
            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }

        /// <summary>
        /// Fills a newly created child using the same null-skipping writes as Update. Fields the
        /// model leaves null keep whatever value the new row starts with.
        /// </summary>
        public override API.Documents.PlantMaintenance.Schedule.IChecklist FillNew(API.Documents.PlantMaintenance.Schedule.IChecklist udoChild, model.Checklist model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
			if(model.U_TaskLineNum.HasValue)
			{
				udoChild.U_TaskLineNum = (int)model.U_TaskLineNum;
			}
			if(model.U_Sequence.HasValue)
			{
				udoChild.U_Sequence = (int)model.U_Sequence;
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
        /// FillNew plus U_LineNum. No other write path in this class touches that field.
        /// </summary>
        protected override API.Documents.PlantMaintenance.Schedule.IChecklist FillNewExtended(API.Documents.PlantMaintenance.Schedule.IChecklist udoChild, model.Checklist model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // The child must implement IUDOChildBean. Otherwise udoBean is null and the indexer
            // write below throws.
            var udoBean  = udoChild as IUDOChildBean;
            // Written by string key and without a null check, unlike the typed fields below, so
            // whatever the model holds is passed to the bean.
            udoBean["U_LineNum"] = model.U_LineNum;

			if(model.U_TaskLineNum.HasValue)
			{
				udoChild.U_TaskLineNum = (int)model.U_TaskLineNum;
			}
			if(model.U_Sequence.HasValue)
			{
				udoChild.U_Sequence = (int)model.U_Sequence;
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

            // Same closing step as Update and FillNew.
            UDFsToUdo(udoChild, model, true);

            return (udoChild);
        }
    }
}
