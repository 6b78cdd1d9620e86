/*
 * Converts between the TemplateCheckpoint model and the ITemplateCheckpoint document bean,
 * including its two child tables, Findings and CheckPointValues. ToModel reads the bean into a new
 * model, keeping only child rows that report themselves as filled. Update merges a model into an
 * existing bean: it matches child rows by U_LineNum, deletes rows the model no longer lists, and
 * appends rows whose U_LineNum is 0. FillNew and FillNewExtended fill a fresh bean and treat every
 * model child row as new. All write paths copy a field only when the model value is non-null, and
 * all child writes go through the child bean's current-line cursor, so each row must be selected
 * with SetCurrentLine before its fields are set.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TemplateCheckpoint
{
    /// <summary>
    /// Serializer for the template checkpoint document; the first type argument is the plugin model
    /// and the second the bean interface it reads from and writes to.
    /// </summary>
    public class TemplateCheckpointSerializer : ProcessForceUdoBeanSerializer<Models.Models.TemplateCheckpoint.TemplateCheckpoint, ITemplateCheckpoint>
    {
        /// <summary>
        /// Builds a new model from the bean by copying header fields, then the bean's user-defined
        /// fields, then the filled rows of each child table in their stored order.
        /// </summary>
        public override Models.Models.TemplateCheckpoint.TemplateCheckpoint ToModel(ITemplateCheckpoint udo)
        {
            var model = new Models.Models.TemplateCheckpoint.TemplateCheckpoint();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_CheckScope = udo.U_CheckScope;
            // Enum values cross between the API and model enum types by numeric cast, not by name,
            // so both enum types must keep the same underlying numbers for each member.
            model.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udo.U_Type);
            model.U_MIClass = udo.U_MIClass;
            model.U_MICategory = udo.U_MICategory;
            model.U_MICode = udo.U_MICode;
            model.U_MIName = udo.U_MIName;
            model.U_MeterType = udo.U_MeterType;
            model.U_Aspect = udo.U_Aspect;
            model.U_AspectDescription = udo.U_AspectDescription;
            model.U_PointType = udo.U_PointType;
            model.U_PointTypeDescription = udo.U_PointTypeDescription;
            model.U_UoM = udo.U_UoM;
            model.U_Remarks = udo.U_Remarks;
            model.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RequiredEntry);
            model.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Done);
            model.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FollowUp);
            model.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udo.U_SourceFollowUp);
            model.U_TemplateMainOrder = udo.U_TemplateMainOrder;
            model.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udo.U_MainOrderStatus);
            model.U_MainOrderPriority = udo.U_MainOrderPriority;
            model.U_Memo = udo.U_Memo;

            // Runs after the fixed fields, so anything UDFsToModel writes to the model is applied
            // last.
            UDFsToModel(udo, model);
			
			// The list is always created, so a bean with no filled Findings rows yields an empty
			// list rather than null.
			model.Findings = new List<Models.Models.TemplateCheckpoint.Findings>();
            // Rows for which IsRowFilled returns false are skipped, so a blank row left in the
            // child table never appears in the model.
            udo.Findings.Where(udoFindings => (udoFindings as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoFindings => 
            {
                var i = new Models.Models.TemplateCheckpoint.Findings();
                model.Findings.Add(i);
                 i.U_Select = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoFindings.U_Select);
                 i.U_FindCode = udoFindings.U_FindCode;
                 i.U_Description = udoFindings.U_Description;
                 // Unlike the other enum fields this cast targets a non-nullable YesNoType, so the
                 // model's U_General always carries a value.
                 i.U_General = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoFindings.U_General);
                 i.U_MIClass = udoFindings.U_MIClass;
                 i.U_MICategory = udoFindings.U_MICategory;
                 i.U_TemplateMO = udoFindings.U_TemplateMO;
                 i.U_MOStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoFindings.U_MOStatus);
                 i.U_MOPriority = udoFindings.U_MOPriority;
                 i.U_Memo = udoFindings.U_Memo;
                 // U_LineNum is carried into the model because Update uses it to find the same
                 // bean row again; a row read here and sent back keeps its identity.
                 i.U_LineNum = udoFindings.U_LineNum;

                UDFsToModel(udoFindings, i);
               
            });
            
			model.CheckPointValues = new List<Models.Models.TemplateCheckpoint.CheckPointValues>();
            udo.CheckPointValues.Where(udoCheckPointValues => (udoCheckPointValues as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoCheckPointValues => 
            {
                var i = new Models.Models.TemplateCheckpoint.CheckPointValues();
                model.CheckPointValues.Add(i);
                 // CheckPointValues rows follow the same filled-row rule as Findings, and the two
                 // tables are read independently of each other.
                 i.U_RangeValueFrom = udoCheckPointValues.U_RangeValueFrom;
                 i.U_RangeValueTo = udoCheckPointValues.U_RangeValueTo;
                 i.U_TemplateMO = udoCheckPointValues.U_TemplateMO;
                 i.U_MOStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoCheckPointValues.U_MOStatus);
                 i.U_MOPriority = udoCheckPointValues.U_MOPriority;
                 i.U_Memo = udoCheckPointValues.U_Memo;
                 i.U_LineNum = udoCheckPointValues.U_LineNum;

                UDFsToModel(udoCheckPointValues, i);
               
            });
            return model;
        }

        /// <summary>
        /// Merges the model into an already loaded bean and returns the same bean instance. Header
        /// fields that are null in the model keep their bean values, so this path cannot clear a
        /// field, and Name is not written here.
        /// </summary>
        public override ITemplateCheckpoint Update(ITemplateCheckpoint udo, Models.Models.TemplateCheckpoint.TemplateCheckpoint model)
        {
            if (model.Code != null) { udo.Code = model.Code; }
            if (model.U_CheckScope != null) { udo.U_CheckScope = model.U_CheckScope; }
            if (model.U_Type != null) { udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value); }
            if (model.U_MIClass != null) { udo.U_MIClass = model.U_MIClass; }
            if (model.U_MICategory != null) { udo.U_MICategory = model.U_MICategory; }
            if (model.U_MICode != null) { udo.U_MICode = model.U_MICode; }
            if (model.U_MIName != null) { udo.U_MIName = model.U_MIName; }
            if (model.U_MeterType != null) { udo.U_MeterType = model.U_MeterType; }
            if (model.U_Aspect != null) { udo.U_Aspect = model.U_Aspect; }
            if (model.U_AspectDescription != null) { udo.U_AspectDescription = model.U_AspectDescription; }
            if (model.U_PointType != null) { udo.U_PointType = model.U_PointType; }
            if (model.U_PointTypeDescription != null) { udo.U_PointTypeDescription = model.U_PointTypeDescription; }
            if (model.U_UoM != null) { udo.U_UoM = model.U_UoM; }
            if (model.U_Remarks != null) { udo.U_Remarks = model.U_Remarks; }
            if (model.U_RequiredEntry != null) { udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value); }
            if (model.U_Done != null) { udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value); }
            if (model.U_FollowUp != null) { udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value); }
            if (model.U_SourceFollowUp != null) { udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value); }
            if (model.U_TemplateMainOrder != null) { udo.U_TemplateMainOrder = model.U_TemplateMainOrder; }
            if (model.U_MainOrderStatus != null) { udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value); }
            if (model.U_MainOrderPriority != null) { udo.U_MainOrderPriority = model.U_MainOrderPriority; }
            if (model.U_Memo != null) { udo.U_Memo = model.U_Memo; }
            // Applied after the fixed header fields, so its writes go to the bean last.
            UDFsToUdo(udo, model, true);

            #region Findings
            // A null Findings list is treated as empty, which makes the deletion step below remove
            // every existing Findings row.
            if (model.Findings == null) { model.Findings = new List<Models.Models.TemplateCheckpoint.Findings>(); }
            
			// Childs exposes every existing Findings row as its own bean, giving each row's
			// position and U_LineNum for matching without walking the table through the cursor.
			var findingsMasterBean = (udo.Findings as IAdvancedUDOChildBean).IMasterBean.Childs;

            // A row is deleted when no model Findings entry has its U_LineNum, or when it is not
            // filled. Positions are deleted highest first so earlier deletions do not shift later
            // ones: with rows at positions 0, 1 and 2 and positions 0 and 2 to delete, removing 2
            // and then 0 is correct, while removing 0 first would move the old row 2 to position
            // 1.
            foreach (int del in findingsMasterBean.Where(childBean => !model.Findings.Any(findings => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.IFindings).U_LineNum == findings.U_LineNum ) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                udo.Findings.DelRowAtPos(del);

            model.Findings.ForEach(findings =>
			{
				CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.IFindings newRow = null;	
				// U_LineNum 0 marks a row the bean does not have yet, so it is appended rather
				// than looked up.
				if (findings.U_LineNum == 0)
				{
					udo.Findings.SetCurrentLine(udo.Findings.Count - 1);
					if ((udo.Findings as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Findings.Add();
						udo.Findings.SetCurrentLine(udo.Findings.Count - 1);
					}
					// newRow is the child table bean itself, so the writes below land on whatever
					// row the cursor now points to.
					newRow = udo.Findings;
				}
				else
				{
					// Existing rows are found by U_LineNum among the rows gathered before
					// deletion, which does not move the table cursor.
					newRow = findingsMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.IFindings).U_LineNum == findings.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.IFindings;
					// A non-zero U_LineNum with no matching bean row stops the whole update with
					// NotFoundException. Header and earlier rows have already been written to the
					// bean by then.
					if (newRow == null)
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.IFindings.U_LineNum", $"{findings.U_LineNum}");
				}

				// Only these six fields and the user-defined fields are written back. Description,
				// General, MIClass and MICategory, which ToModel reads, are not set from the
				// model.
				if (findings.U_Select != null) { newRow.U_Select = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(findings.U_Select.Value); }
				if (findings.U_FindCode != null) { newRow.U_FindCode = findings.U_FindCode; }
				if (findings.U_TemplateMO != null) { newRow.U_TemplateMO = findings.U_TemplateMO; }
				if (findings.U_MOStatus != null) { newRow.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(findings.U_MOStatus.Value); }
				if (findings.U_MOPriority != null) { newRow.U_MOPriority = findings.U_MOPriority; }
				if (findings.U_Memo != null) { newRow.U_Memo = findings.U_Memo; }
				UDFsToUdo(newRow, findings, true);
			});		
            #endregion
			
            #region CheckPointValues
            // CheckPointValues follows the same rules as Findings: null means empty, unmatched or
            // unfilled rows are deleted highest position first, U_LineNum 0 appends, and any other
            // value must match an existing row.
            if (model.CheckPointValues == null) { model.CheckPointValues = new List<Models.Models.TemplateCheckpoint.CheckPointValues>(); }
            
			var checkPointValuesMasterBean = (udo.CheckPointValues as IAdvancedUDOChildBean).IMasterBean.Childs;

            foreach (int del in checkPointValuesMasterBean.Where(childBean => !model.CheckPointValues.Any(checkPointValues => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.ICheckPointValues).U_LineNum == checkPointValues.U_LineNum ) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                udo.CheckPointValues.DelRowAtPos(del);

            model.CheckPointValues.ForEach(checkPointValues =>
			{
				CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.ICheckPointValues newRow = null;	
				if (checkPointValues.U_LineNum == 0)
				{
					udo.CheckPointValues.SetCurrentLine(udo.CheckPointValues.Count - 1);
					if ((udo.CheckPointValues as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.CheckPointValues.Add();
						udo.CheckPointValues.SetCurrentLine(udo.CheckPointValues.Count - 1);
					}
					newRow = udo.CheckPointValues;
				}
				else
				{
					newRow = checkPointValuesMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.ICheckPointValues).U_LineNum == checkPointValues.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.ICheckPointValues;
					if (newRow == null)
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.ICheckPointValues.U_LineNum", $"{checkPointValues.U_LineNum}");
				}

				// The range bounds are converted to double for the bean, and each bound is written
				// only if the model supplies it, so a new row can have just one bound set.
				if (checkPointValues.U_RangeValueFrom != null) { newRow.U_RangeValueFrom = (double)checkPointValues.U_RangeValueFrom.Value; }
				if (checkPointValues.U_RangeValueTo != null) { newRow.U_RangeValueTo = (double)checkPointValues.U_RangeValueTo.Value; }
				if (checkPointValues.U_TemplateMO != null) { newRow.U_TemplateMO = checkPointValues.U_TemplateMO; }
				if (checkPointValues.U_MOStatus != null) { newRow.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checkPointValues.U_MOStatus.Value); }
				if (checkPointValues.U_MOPriority != null) { newRow.U_MOPriority = checkPointValues.U_MOPriority; }
				if (checkPointValues.U_Memo != null) { newRow.U_Memo = checkPointValues.U_Memo; }
				UDFsToUdo(newRow, checkPointValues, true);
			});		
            #endregion
			
            // The caller receives the same bean it passed in, now modified. This method does not
            // save it.
            return udo;
        }

        /// <summary>
        /// Fills a newly created bean from the model. Every model child row is appended as a new
        /// row, and U_LineNum in the model is ignored. The header rules match Update: null fields
        /// are skipped and Name is not set.
        /// </summary>
        public override ITemplateCheckpoint FillNew(ITemplateCheckpoint udo, Models.Models.TemplateCheckpoint.TemplateCheckpoint model)
        {
            if (model.Code != null) { udo.Code = model.Code; }
            if (model.U_CheckScope != null) { udo.U_CheckScope = model.U_CheckScope; }
            if (model.U_Type != null) { udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value); }
            if (model.U_MIClass != null) { udo.U_MIClass = model.U_MIClass; }
            if (model.U_MICategory != null) { udo.U_MICategory = model.U_MICategory; }
            if (model.U_MICode != null) { udo.U_MICode = model.U_MICode; }
            if (model.U_MIName != null) { udo.U_MIName = model.U_MIName; }
            if (model.U_MeterType != null) { udo.U_MeterType = model.U_MeterType; }
            if (model.U_Aspect != null) { udo.U_Aspect = model.U_Aspect; }
            if (model.U_AspectDescription != null) { udo.U_AspectDescription = model.U_AspectDescription; }
            if (model.U_PointType != null) { udo.U_PointType = model.U_PointType; }
            if (model.U_PointTypeDescription != null) { udo.U_PointTypeDescription = model.U_PointTypeDescription; }
            if (model.U_UoM != null) { udo.U_UoM = model.U_UoM; }
            if (model.U_Remarks != null) { udo.U_Remarks = model.U_Remarks; }
            if (model.U_RequiredEntry != null) { udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value); }
            if (model.U_Done != null) { udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value); }
            if (model.U_FollowUp != null) { udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value); }
            if (model.U_SourceFollowUp != null) { udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value); }
            if (model.U_TemplateMainOrder != null) { udo.U_TemplateMainOrder = model.U_TemplateMainOrder; }
            if (model.U_MainOrderStatus != null) { udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value); }
            if (model.U_MainOrderPriority != null) { udo.U_MainOrderPriority = model.U_MainOrderPriority; }
            if (model.U_Memo != null) { udo.U_Memo = model.U_Memo; }
            UDFsToUdo(udo, model, true);

			if (model.Findings == null) { model.Findings = new List<Models.Models.TemplateCheckpoint.Findings>(); }
			
			var findingsMasterBean = (udo.Findings as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls is read with .Value, so it must be set on the model; a null value throws
            // InvalidOperationException before any child row is touched. The one flag controls
            // both child tables.
            bool WithDefaults = model.WithDefauls.Value;
            // When defaults are not wanted, every row already in the new bean's Findings table is
            // removed, highest position first so the remaining positions stay valid. When defaults
            // are wanted, those rows stay and model rows are added after them.
            if (!WithDefaults) 
                foreach (int del in findingsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Findings.DelRowAtPos(del);

            #region Findings
            // Each model row goes into the last row if it is still empty, or into a freshly added
            // row otherwise. With defaults removed, the first model row can reuse a blank row the
            // table may still hold.
            model.Findings.ForEach(findings => 
            {
                udo.Findings.SetCurrentLine(udo.Findings.Count - 1);
                if ((udo.Findings as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Findings.Add();
                    udo.Findings.SetCurrentLine(udo.Findings.Count - 1);
                }

                if (findings.U_Select != null) { udo.Findings.U_Select = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(findings.U_Select.Value); }
                if (findings.U_FindCode != null) { udo.Findings.U_FindCode = findings.U_FindCode; }
                if (findings.U_TemplateMO != null) { udo.Findings.U_TemplateMO = findings.U_TemplateMO; }
                if (findings.U_MOStatus != null) { udo.Findings.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(findings.U_MOStatus.Value); }
                if (findings.U_MOPriority != null) { udo.Findings.U_MOPriority = findings.U_MOPriority; }
                if (findings.U_Memo != null) { udo.Findings.U_Memo = findings.U_Memo; }
                // User-defined fields are copied onto the row currently under the cursor, which is
                // the row just filled above.
                UDFsToUdo(udo.Findings, findings, true);
            });
            #endregion

			if (model.CheckPointValues == null) { model.CheckPointValues = new List<Models.Models.TemplateCheckpoint.CheckPointValues>(); }
			
			var checkPointValuesMasterBean = (udo.CheckPointValues as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Uses the same WithDefaults value read for Findings, so defaults are kept or cleared
            // in both tables together.
            if (!WithDefaults) 
                foreach (int del in checkPointValuesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.CheckPointValues.DelRowAtPos(del);

            #region CheckPointValues
            model.CheckPointValues.ForEach(checkPointValues => 
            {
                // Uses the same append-or-reuse cursor step as Findings, so rows keep the order of
                // the model list.
                udo.CheckPointValues.SetCurrentLine(udo.CheckPointValues.Count - 1);
                if ((udo.CheckPointValues as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.CheckPointValues.Add();
                    udo.CheckPointValues.SetCurrentLine(udo.CheckPointValues.Count - 1);
                }

                if (checkPointValues.U_RangeValueFrom != null) { udo.CheckPointValues.U_RangeValueFrom = (double)checkPointValues.U_RangeValueFrom.Value; }
                if (checkPointValues.U_RangeValueTo != null) { udo.CheckPointValues.U_RangeValueTo = (double)checkPointValues.U_RangeValueTo.Value; }
                if (checkPointValues.U_TemplateMO != null) { udo.CheckPointValues.U_TemplateMO = checkPointValues.U_TemplateMO; }
                if (checkPointValues.U_MOStatus != null) { udo.CheckPointValues.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checkPointValues.U_MOStatus.Value); }
                if (checkPointValues.U_MOPriority != null) { udo.CheckPointValues.U_MOPriority = checkPointValues.U_MOPriority; }
                if (checkPointValues.U_Memo != null) { udo.CheckPointValues.U_Memo = checkPointValues.U_Memo; }
                // Copies the row's user-defined fields after its fixed fields, again on the
                // current row.
                UDFsToUdo(udo.CheckPointValues, checkPointValues, true);
            });
            #endregion

            // Returns the filled bean; nothing is added or saved here.
            return udo;
        }

        /// <summary>
        /// Does the same as FillNew, with two additions: Name is written to the header, and model
        /// U_LineNum values are written onto CheckPointValues rows.
        /// </summary>
        protected override ITemplateCheckpoint FillNewExtended(ITemplateCheckpoint udo, Models.Models.TemplateCheckpoint.TemplateCheckpoint model)
        {
            // Name is set through the string indexer with no null check, so a null model Name is
            // written too, unlike every other header field.
            udo["Name"] = model.Name;
            if (model.Code != null) { udo.Code = model.Code; }
            if (model.U_CheckScope != null) { udo.U_CheckScope = model.U_CheckScope; }
            if (model.U_Type != null) { udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value); }
            if (model.U_MIClass != null) { udo.U_MIClass = model.U_MIClass; }
            if (model.U_MICategory != null) { udo.U_MICategory = model.U_MICategory; }
            if (model.U_MICode != null) { udo.U_MICode = model.U_MICode; }
            if (model.U_MIName != null) { udo.U_MIName = model.U_MIName; }
            if (model.U_MeterType != null) { udo.U_MeterType = model.U_MeterType; }
            if (model.U_Aspect != null) { udo.U_Aspect = model.U_Aspect; }
            if (model.U_AspectDescription != null) { udo.U_AspectDescription = model.U_AspectDescription; }
            if (model.U_PointType != null) { udo.U_PointType = model.U_PointType; }
            if (model.U_PointTypeDescription != null) { udo.U_PointTypeDescription = model.U_PointTypeDescription; }
            if (model.U_UoM != null) { udo.U_UoM = model.U_UoM; }
            if (model.U_Remarks != null) { udo.U_Remarks = model.U_Remarks; }
            if (model.U_RequiredEntry != null) { udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value); }
            if (model.U_Done != null) { udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value); }
            if (model.U_FollowUp != null) { udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value); }
            if (model.U_SourceFollowUp != null) { udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value); }
            if (model.U_TemplateMainOrder != null) { udo.U_TemplateMainOrder = model.U_TemplateMainOrder; }
            if (model.U_MainOrderStatus != null) { udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value); }
            if (model.U_MainOrderPriority != null) { udo.U_MainOrderPriority = model.U_MainOrderPriority; }
            if (model.U_Memo != null) { udo.U_Memo = model.U_Memo; }
            UDFsToUdo(udo, model, true);

			if (model.Findings == null) { model.Findings = new List<Models.Models.TemplateCheckpoint.Findings>(); }
			
			var findingsMasterBean = (udo.Findings as IAdvancedUDOChildBean).IMasterBean.Childs;
            // As in FillNew, WithDefauls must have a value, or .Value throws before either child
            // table is changed.
            bool WithDefaults = model.WithDefauls.Value;
            if (!WithDefaults) 
                foreach (int del in findingsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Findings.DelRowAtPos(del);

            #region Findings
            // Findings rows are appended as in FillNew and receive no U_LineNum from the model.
            model.Findings.ForEach(findings => 
            {
                udo.Findings.SetCurrentLine(udo.Findings.Count - 1);
                if ((udo.Findings as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Findings.Add();
                    udo.Findings.SetCurrentLine(udo.Findings.Count - 1);
                }

                if (findings.U_Select != null) { udo.Findings.U_Select = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(findings.U_Select.Value); }
                if (findings.U_FindCode != null) { udo.Findings.U_FindCode = findings.U_FindCode; }
                if (findings.U_TemplateMO != null) { udo.Findings.U_TemplateMO = findings.U_TemplateMO; }
                if (findings.U_MOStatus != null) { udo.Findings.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(findings.U_MOStatus.Value); }
                if (findings.U_MOPriority != null) { udo.Findings.U_MOPriority = findings.U_MOPriority; }
                if (findings.U_Memo != null) { udo.Findings.U_Memo = findings.U_Memo; }
                UDFsToUdo(udo.Findings, findings, true);
            });
            #endregion

			if (model.CheckPointValues == null) { model.CheckPointValues = new List<Models.Models.TemplateCheckpoint.CheckPointValues>(); }
			
			var checkPointValuesMasterBean = (udo.CheckPointValues as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!WithDefaults) 
                foreach (int del in checkPointValuesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.CheckPointValues.DelRowAtPos(del);

            #region CheckPointValues
            // Each CheckPointValues row is placed with the same reuse-or-add step as the Findings
            // rows.
            model.CheckPointValues.ForEach(checkPointValues => 
            {
                udo.CheckPointValues.SetCurrentLine(udo.CheckPointValues.Count - 1);
                if ((udo.CheckPointValues as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.CheckPointValues.Add();
                    udo.CheckPointValues.SetCurrentLine(udo.CheckPointValues.Count - 1);
                }
				// The model's U_LineNum is written onto each new CheckPointValues row through the
				// indexer, even when it is 0, before the other fields are set.
				udo.CheckPointValues["U_LineNum"] = checkPointValues.U_LineNum;
                if (checkPointValues.U_RangeValueFrom != null) { udo.CheckPointValues.U_RangeValueFrom = (double)checkPointValues.U_RangeValueFrom.Value; }
                if (checkPointValues.U_RangeValueTo != null) { udo.CheckPointValues.U_RangeValueTo = (double)checkPointValues.U_RangeValueTo.Value; }
                if (checkPointValues.U_TemplateMO != null) { udo.CheckPointValues.U_TemplateMO = checkPointValues.U_TemplateMO; }
                if (checkPointValues.U_MOStatus != null) { udo.CheckPointValues.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checkPointValues.U_MOStatus.Value); }
                if (checkPointValues.U_MOPriority != null) { udo.CheckPointValues.U_MOPriority = checkPointValues.U_MOPriority; }
                if (checkPointValues.U_Memo != null) { udo.CheckPointValues.U_Memo = checkPointValues.U_Memo; }
                // User-defined fields are applied last, on the row that just received U_LineNum
                // and the fixed fields.
                UDFsToUdo(udo.CheckPointValues, checkPointValues, true);
            });
            #endregion

            // Returns the same bean instance, with header and both child tables filled.
            return udo;
        }

    }
}
