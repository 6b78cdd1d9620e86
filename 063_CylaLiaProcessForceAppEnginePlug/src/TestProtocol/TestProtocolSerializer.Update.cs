/*
 * Merges an incoming test protocol model into an already loaded ITestProtocol object and returns
 * that same object. First it copies the header fields, then calls UDFsToUdo. After that it
 * rebuilds seven child tables, each in two passes. The first pass deletes the object's rows that
 * are marked Nothing or Added. The second pass appends model rows whose VisOrder is 0 or equals
 * the table's current row count. The model is changed along the way: null child lists become empty
 * lists, and appended rows get their VisOrder rewritten.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
	public partial class TestProtocolSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocol, CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocol>
	{
		/// <summary>
		/// Works on udo in place. The header pass copies only the values the client supplied, and
		/// rows the client did not place correctly are ignored. Many child fields are read with
		/// .Value, so those nullable values must be present or the call throws.
		/// </summary>
		public override ITestProtocol Update(ITestProtocol udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocol model)
		{
			// The header fields are copied only when set. A field left out by the client therefore
			// keeps its stored value.
			if(model.U_TestPrclCode != null) udo.U_TestPrclCode = model.U_TestPrclCode;
			if(model.U_TestPrclName != null) udo.U_TestPrclName = model.U_TestPrclName;
			if(model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
			if(model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
			if(model.U_RevCode != null) udo.U_RevCode = model.U_RevCode;
			if(model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
			if(model.U_BinCode != null) udo.U_BinCode = model.U_BinCode;
			if(model.U_TemplateCode != null) udo.U_TemplateCode = model.U_TemplateCode;
			// Nullable value-type fields use HasValue instead of a null check, and their unwrapped
			// value is assigned.
			if(model.U_ValidFrom.HasValue) udo.U_ValidFrom = model.U_ValidFrom.Value;
			if(model.U_ValidTo.HasValue) udo.U_ValidTo = model.U_ValidTo.Value;
			if(model.U_Project != null) udo.U_Project = model.U_Project;
			if(model.U_FrqQuantity.HasValue) udo.U_FrqQuantity = model.U_FrqQuantity.Value;
			if(model.U_FrqPercentage != null) udo.U_FrqPercentage = model.U_FrqPercentage;
			if(model.U_FrqUoM != null) udo.U_FrqUoM = model.U_FrqUoM;
			if(model.U_FrqRemarks != null) udo.U_FrqRemarks = model.U_FrqRemarks;
			if(model.U_FrqTimeBtwnTests != null) udo.U_FrqTimeBtwnTests = model.U_FrqTimeBtwnTests;
			if(model.U_FrqAfterNoBatch.HasValue) udo.U_FrqAfterNoBatch = model.U_FrqAfterNoBatch.Value;
			if(model.U_FrqRecInspDate != null) udo.U_FrqRecInspDate = model.U_FrqRecInspDate;
			if(model.U_FrqSpecDate.HasValue) udo.U_FrqSpecDate = model.U_FrqSpecDate.Value;
			if(model.U_FrqLastTestDate.HasValue) udo.U_FrqLastTestDate = model.U_FrqLastTestDate.Value;
			if(model.U_FrqNextTestDate.HasValue) udo.U_FrqNextTestDate = model.U_FrqNextTestDate.Value;
			// These flags are converted by their underlying numeric value. The model's enum must
			// therefore use the same numbers as the API YesNoType, or the stored flag changes
			// meaning.
			if(model.U_TrsPurGdsRcptPo.HasValue) udo.U_TrsPurGdsRcptPo = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsPurGdsRcptPo.Value);
			if(model.U_TrsPurGdsRcptPoBp != null) udo.U_TrsPurGdsRcptPoBp = model.U_TrsPurGdsRcptPoBp;
			if(model.U_TrsPurApInv.HasValue) udo.U_TrsPurApInv = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsPurApInv.Value);
			if(model.U_TrsMnfPickRcpt.HasValue) udo.U_TrsMnfPickRcpt = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfPickRcpt.Value);
			if(model.U_TrsMnfPickRcptBp != null) udo.U_TrsMnfPickRcptBp = model.U_TrsMnfPickRcptBp;
			if(model.U_TrsMnfPickRcptEmptyBpNot4All.HasValue) udo.U_TrsMnfPickRcptEmptyBpNot4All = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfPickRcptEmptyBpNot4All.Value);
			if(model.U_TrsMnfGdsRcpt.HasValue) udo.U_TrsMnfGdsRcpt = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfGdsRcpt.Value);
			if(model.U_TrsMnfOrder.HasValue) udo.U_TrsMnfOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfOrder.Value);
			if(model.U_TrsLinkSNsBatchesAuto.HasValue) udo.U_TrsLinkSNsBatchesAuto = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsLinkSNsBatchesAuto.Value);
			if(model.U_TrsOprCode != null) udo.U_TrsOprCode = model.U_TrsOprCode;
			if(model.U_TsrOnly4MorWithOperation.HasValue) udo.U_TsrOnly4MorWithOperation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TsrOnly4MorWithOperation.Value);
			if(model.U_TrsInvBtchReTest.HasValue) udo.U_TrsInvBtchReTest = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsInvBtchReTest.Value);
			if(model.U_TrsInvSnReTest.HasValue) udo.U_TrsInvSnReTest = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsInvSnReTest.Value);
			if(model.U_Instructions != null) udo.U_Instructions = model.U_Instructions;
			if(model.U_StockTrans != null) udo.U_StockTrans = model.U_StockTrans;
			if(model.U_TrsCpl != null) udo.U_TrsCpl = model.U_TrsCpl;
			if(model.U_UseFreqRules.HasValue) udo.U_UseFreqRules = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseFreqRules.Value);
			if(model.U_FrqParamsFromQPlan.HasValue) udo.U_FrqParamsFromQPlan = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqParamsFromQPlan.Value);
			if(model.U_FrqNumberOfSamples.HasValue) udo.U_FrqNumberOfSamples = model.U_FrqNumberOfSamples.Value;
			if(model.U_FrqInputQuantityFrom.HasValue) udo.U_FrqInputQuantityFrom = model.U_FrqInputQuantityFrom.Value;
			if(model.U_FrqInputQuantityTo.HasValue) udo.U_FrqInputQuantityTo = model.U_FrqInputQuantityTo.Value;
			if(model.U_FrqAcceptanceNumber.HasValue) udo.U_FrqAcceptanceNumber = model.U_FrqAcceptanceNumber.Value;
			if(model.U_FrqAutoCreate.HasValue) udo.U_FrqAutoCreate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqAutoCreate.Value);
			if(model.U_FrqRejectionNumber.HasValue) udo.U_FrqRejectionNumber = model.U_FrqRejectionNumber.Value;
			if(model.U_FrqCreatePool.HasValue) udo.U_FrqCreatePool = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqCreatePool.Value);
			if(model.U_FrqRefersTo != null) udo.U_FrqRefersTo = model.U_FrqRefersTo;
			if(model.U_FrqARObligatory.HasValue) udo.U_FrqARObligatory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqARObligatory.Value);
			// UDFsToUdo runs after the fixed header fields and before any child table is touched.
			UDFsToUdo(udo, model, true);
			// A missing list is replaced on the model itself, so the loops below always have a
			// list to iterate. An empty list still triggers the deletion pass and then adds
			// nothing.
			if(model.Properties == null) model.Properties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocolProperties>();
			// udo.Properties must implement IAdvancedUDOChildBean. Otherwise the as cast yields
			// null and reading IMasterBean throws.
			var propertiesMasterBean = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Only rows whose change marker is Nothing or Added are removed, and rows with any
			// other marker stay. Positions are deleted from highest to lowest, so removing one row
			// never moves a position still waiting to be deleted. For example, with positions 1
			// and 3, deleting 3 first leaves row 1 where it was. OrderByDescending collects every
			// position before the first deletion runs.
			foreach (var position in propertiesMasterBean.Where(p => (p.SubBeanKey == ProcessForceConstants.changeRowType.Nothing) || (p.SubBeanKey == ProcessForceConstants.changeRowType.Added)).Select(x => x.Position).OrderByDescending(y => y))
			{
				udo.Properties.DelRowAtPos(position);
			}
			// Rows are handled in list order, and each appended row raises udo.Properties.Count,
			// which the next row is checked against.
			model.Properties.ForEach(property =>
			{
				// A row is appended only if its VisOrder is 0 or exactly the next free position,
				// and any other row is skipped silently. For example, suppose two rows remain
				// after deletion and the model rows have VisOrder 0, 3 and 5. The first becomes 2
				// and Count goes to 3. The second matches 3 and Count goes to 4. The third, 5,
				// does not match 4 and is dropped.
				if(property.VisOrder == udo.Properties.Count || property.VisOrder == 0)
				{
					// The chosen position is written back into the caller's model row, so a
					// VisOrder of 0 ends up as the real position.
					property.VisOrder = udo.Properties.Count;
					// The assignments through udo.Properties that follow fill in the row this Add
					// call created.
					udo.Properties.Add();
					switch(property.Mode)
					{
						// Import rows carry only the import references. Mode, mandatory,
						// visibility and the other property fields are not set for them.
						case TestProtocolPropertyType.ImportFromPOEnum:
							// DataToImport must actually be a DataToImport instance. Otherwise the
							// as cast gives null and the first null check throws.
							var DataToImport = property.DataToImport as DataToImport;
							if(DataToImport.IDH_RAPO != null) udo.Properties.IDH_RAPO = DataToImport.IDH_RAPO.Value;
							if(DataToImport.IDH_RWRK != null) udo.Properties.IDH_RWRK = DataToImport.IDH_RWRK.Value;
							if(DataToImport.IDH_LINKE != null) udo.Properties.IDH_LINKE = DataToImport.IDH_LINKE.Value;
							if(DataToImport.IDH_LINPO != null) udo.Properties.IDH_LINPO = DataToImport.IDH_LINPO.Value;
							if(DataToImport.IDH_LINOR != null) udo.Properties.IDH_LINOR = DataToImport.IDH_LINOR.Value;
							break;
						default:
							// A null Mode falls through to this branch, and Mode.Value then
							// throws. Mode, Mandatory, Visible and IsFormula must all be supplied
							// here, because each is read through .Value.
							udo.Properties.U_Mode = property.Mode.Value;
							udo.Properties.U_Mandatory = property.Mandatory.Value ? YesNoType.ytYes : YesNoType.ytNo;
							udo.Properties.U_Visible = property.Visible.Value ? YesNoType.ytYes : YesNoType.ytNo;
							udo.Properties.U_IsFormula = property.IsFormula.Value ? YesNoType.ytYes : YesNoType.ytNo;
							if(property.Conditions != null) udo.Properties.U_Conditions = property.Conditions;
							if(property.Conditions2 != null) udo.Properties.U_Conditions2 = property.Conditions2;
							if(property.MStart != null) udo.Properties.U_MStart = property.MStart;
							if(property.MStop != null) udo.Properties.U_MStop = property.MStop;
							if(property.OItems != null) udo.Properties.U_OItems = property.OItems;
							if(property.OSigma != null) udo.Properties.U_OSigma = property.OSigma;
							// This optional flag is converted to YesNoType only when present. The
							// three flags above are converted unconditionally.
							if(property.OUseMaterialStartStop != null) udo.Properties.U_OUseMaterialStartStop = property.OUseMaterialStartStop.Value ? YesNoType.ytYes : YesNoType.ytNo;
							if(property.OZone != null) udo.Properties.U_OZone = property.OZone;
							break;
					}
				}
			});
			// Resources follow the same delete-then-append pattern as Properties, keyed on
			// udo.Resources.Count.
			if(model.Resources == null) model.Resources = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocolResources>();
			var resourcesMasterBean = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs;
			foreach (var position in resourcesMasterBean.Where(p => (p.SubBeanKey == ProcessForceConstants.changeRowType.Nothing) || (p.SubBeanKey == ProcessForceConstants.changeRowType.Added)).Select(x => x.Position).OrderByDescending(y => y))
			{
				udo.Resources.DelRowAtPos(position);
			}
			model.Resources.ForEach(resource =>
			{
				// Same rule as for properties: VisOrder must be 0 or equal the current resource
				// count, or the row is skipped.
				if(resource.VisOrder == udo.Resources.Count || resource.VisOrder == 0)
				{
					resource.VisOrder = udo.Resources.Count;
					udo.Resources.Add();
					switch(resource.Mode)
					{
						// This import branch copies the four import references it checks and none
						// of the regular resource fields.
						case TestProtocolResourceType.ImportFromPO:
							var DataToImport = resource.DataToImport as DataToImport;
							if(DataToImport.IDH_RAPO != null) udo.Resources.IDH_RAPO = DataToImport.IDH_RAPO.Value;
							if(DataToImport.IDH_RWRK != null) udo.Resources.IDH_RWRK = DataToImport.IDH_RWRK.Value;
							if(DataToImport.IDH_LINKE != null) udo.Resources.IDH_LINKE = DataToImport.IDH_LINKE.Value;
							if(DataToImport.IDH_LINPO != null) udo.Resources.IDH_LINPO = DataToImport.IDH_LINPO.Value;
							break;
						default:
							if(resource.Type != null) udo.Resources.U_Type = resource.Type;
							// ItemCode is copied without a null check, so a missing code is
							// written as null instead of leaving the field alone.
							udo.Resources.ItemCode = resource.U_ItemCode;
							// Quantity, Mode, Mandatory, Visible and Importance are read with
							// .Value and must be present on every non-import resource row.
							udo.Resources.U_Quantity = resource.Quantity.Value;
							if(resource.WhsCode != null) udo.Resources.WhsCode = resource.WhsCode;
							if(resource.BinCode != null) udo.Resources.U_BinCode = resource.BinCode;
							udo.Resources.U_Mode = resource.Mode.Value;
							udo.Resources.U_Mandatory = resource.Mandatory.Value ? YesNoType.ytYes : YesNoType.ytNo;
							udo.Resources.U_Visible = resource.Visible.Value ? YesNoType.ytYes : YesNoType.ytNo;
							udo.Resources.U_Importance = resource.Importance.Value;
							if(resource.Remarks != null) udo.Resources.U_Remarks = resource.Remarks;
							if(resource.UoM != null) udo.Resources.U_UoM = resource.UoM;
							if(resource.RITReasons != null) udo.Resources.U_RITReasons = resource.RITReasons;
							break;
					}
				}
			});
			// Items use the same delete-then-append pattern, checked against udo.Items.Count.
			if(model.Items == null) model.Items = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocolItems>();
			var itemsMasterBean = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
			foreach (var position in itemsMasterBean.Where(p => (p.SubBeanKey == ProcessForceConstants.changeRowType.Nothing) || (p.SubBeanKey == ProcessForceConstants.changeRowType.Added)).Select(x => x.Position).OrderByDescending(y => y))
			{
				udo.Items.DelRowAtPos(position);
			}
			model.Items.ForEach(item =>
			{
				// An item row whose VisOrder is neither 0 nor the current item count is not added.
				if(item.VisOrder == udo.Items.Count || item.VisOrder == 0)
				{
					item.VisOrder = udo.Items.Count;
					udo.Items.Add();
					switch(item.Mode)
					{
						// Rows in ImportFromRO mode receive only the import references. Group,
						// quantity, dimensions and the other item fields stay unset.
						case TestProtocolItemType.ImportFromRO:
							// As with properties, DataToImport must be a DataToImport instance, or
							// the null check on it throws.
							var DataToImport = item.DataToImport as DataToImport;
							if(DataToImport.IDH_RAPO != null) udo.Items.IDH_RAPO = DataToImport.IDH_RAPO.Value;
							if(DataToImport.IDH_RWRK != null) udo.Items.IDH_RWRK = DataToImport.IDH_RWRK.Value;
							if(DataToImport.IDH_LINKE != null) udo.Items.IDH_LINKE = DataToImport.IDH_LINKE.Value;
							if(DataToImport.IDH_LINPO != null) udo.Items.IDH_LINPO = DataToImport.IDH_LINPO.Value;
							if(DataToImport.IDH_LINOR != null) udo.Items.IDH_LINOR = DataToImport.IDH_LINOR.Value;
							break;
						default:
							if(item.Group != null) udo.Items.U_Group = item.Group;
							if(item.GroupCode != null) udo.Items.U_GroupCode = item.GroupCode;
							if(item.BPCode != null) udo.Items.U_BPCode = item.BPCode;
							// ItemCode is assigned unconditionally, and Quantity below must be
							// present because it is read with .Value.
							udo.Items.ItemCode = item.U_ItemCode;
							if(item.RevCode != null) udo.Items.RevCode = item.RevCode;
							if(item.UoM != null) udo.Items.UoM = item.UoM;
							udo.Items.U_Quantity = item.Quantity.Value;
							if(item.WhsCode != null) udo.Items.U_WhsCode = item.WhsCode;
							if(item.BinCode != null) udo.Items.U_BinCode = item.BinCode;
							if(item.Format != null) udo.Items.U_Format = item.Format;
							if(item.FormCode != null) udo.Items.U_FormCode = item.FormCode;
							// Each of the six dimensions has a code plus a from and to bound, and
							// each value is copied only when supplied.
							if(item.Dim1Code != null) udo.Items.U_Dim1Code = item.Dim1Code;
							if(item.Dim1From != null) udo.Items.U_Dim1From = item.Dim1From;
							if(item.Dim1To != null) udo.Items.U_Dim1To = item.Dim1To;
							if(item.Dim2Code != null) udo.Items.U_Dim2Code = item.Dim2Code;
							if(item.Dim2From != null) udo.Items.U_Dim2From = item.Dim2From;
							if(item.Dim2To != null) udo.Items.U_Dim2To = item.Dim2To;
							if(item.Dim3Code != null) udo.Items.U_Dim3Code = item.Dim3Code;
							if(item.Dim3From != null) udo.Items.U_Dim3From = item.Dim3From;
							if(item.Dim3To != null) udo.Items.U_Dim3To = item.Dim3To;
							if(item.Dim4Code != null) udo.Items.U_Dim4Code = item.Dim4Code;
							if(item.Dim4From != null) udo.Items.U_Dim4From = item.Dim4From;
							if(item.Dim4To != null) udo.Items.U_Dim4To = item.Dim4To;
							if(item.Dim5Code != null) udo.Items.U_Dim5Code = item.Dim5Code;
							if(item.Dim5From != null) udo.Items.U_Dim5From = item.Dim5From;
							if(item.Dim5To != null) udo.Items.U_Dim5To = item.Dim5To;
							if(item.Dim6Code != null) udo.Items.U_Dim6Code = item.Dim6Code;
							if(item.Dim6From != null) udo.Items.U_Dim6From = item.Dim6From;
							if(item.Dim6To != null) udo.Items.U_Dim6To = item.Dim6To;
							if(item.Remarks != null) udo.Items.U_Remarks = item.Remarks;
							// The five UDF form fields are copied independently, so any subset may
							// be given.
							if(item.UDF1Form != null) udo.Items.U_UDF1Form = item.UDF1Form;
							if(item.UDF2Form != null) udo.Items.U_UDF2Form = item.UDF2Form;
							if(item.UDF3Form != null) udo.Items.U_UDF3Form = item.UDF3Form;
							if(item.UDF4Form != null) udo.Items.U_UDF4Form = item.UDF4Form;
							if(item.UDF5Form != null) udo.Items.U_UDF5Form = item.UDF5Form;
							break;
					}
				}
			});
			// Frequency rules are cleared and appended with the same VisOrder rule, checked
			// against udo.FrequencyRules.Count.
			if(model.FrequencyRules == null) model.FrequencyRules = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocolFrequencyRules>();
			var frequencyRulesMasterBean = (udo.FrequencyRules as IAdvancedUDOChildBean).IMasterBean.Childs;
			foreach (var position in frequencyRulesMasterBean.Where(p => (p.SubBeanKey == ProcessForceConstants.changeRowType.Nothing) || (p.SubBeanKey == ProcessForceConstants.changeRowType.Added)).Select(x => x.Position).OrderByDescending(y => y))
			{
				udo.FrequencyRules.DelRowAtPos(position);
			}
			model.FrequencyRules.ForEach(frequencyRule =>
			{
				// There is no mode switch here, and every appended rule takes all five values from
				// the model.
				if(frequencyRule.VisOrder == udo.FrequencyRules.Count || frequencyRule.VisOrder == 0)
				{
					frequencyRule.VisOrder = udo.FrequencyRules.Count;
					udo.FrequencyRules.Add();
					// From, To, AZ, AC and RE are all read with .Value. A rule missing any of them
					// throws before later model rows are processed.
					udo.FrequencyRules.U_From = frequencyRule.From.Value;
					udo.FrequencyRules.U_To = frequencyRule.To.Value;
					udo.FrequencyRules.U_AZ = frequencyRule.AZ.Value;
					udo.FrequencyRules.U_AC = frequencyRule.AC.Value;
					udo.FrequencyRules.U_RE = frequencyRule.RE.Value;
				}
			});
			// Quality plans follow the same pattern, and each appended row holds only a plan code.
			if(model.QualityPlans == null) model.QualityPlans = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocolQualityPlans>();
			var qualityPlansMasterBean = (udo.QualityPlans as IAdvancedUDOChildBean).IMasterBean.Childs;
			foreach (var position in qualityPlansMasterBean.Where(p => (p.SubBeanKey == ProcessForceConstants.changeRowType.Nothing) || (p.SubBeanKey == ProcessForceConstants.changeRowType.Added)).Select(x => x.Position).OrderByDescending(y => y))
			{
				udo.QualityPlans.DelRowAtPos(position);
			}
			model.QualityPlans.ForEach(qualityPlan =>
			{
				if(qualityPlan.VisOrder == udo.QualityPlans.Count || qualityPlan.VisOrder == 0)
				{
					qualityPlan.VisOrder = udo.QualityPlans.Count;
					udo.QualityPlans.Add();
					// QPCode must be present because it is read with .Value.
					udo.QualityPlans.U_QPCode = qualityPlan.QPCode.Value;
				}
			});
			// Attachments are cleared and appended with the same VisOrder rule, checked against
			// udo.Attachments.Count.
			if(model.Attachments == null) model.Attachments = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocolAttachments>();
			var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
			foreach (var position in attachmentsMasterBean.Where(p => (p.SubBeanKey == ProcessForceConstants.changeRowType.Nothing) || (p.SubBeanKey == ProcessForceConstants.changeRowType.Added)).Select(x => x.Position).OrderByDescending(y => y))
			{
				udo.Attachments.DelRowAtPos(position);
			}
			model.Attachments.ForEach(attachment =>
			{
				if(attachment.VisOrder == udo.Attachments.Count || attachment.VisOrder == 0)
				{
					attachment.VisOrder = udo.Attachments.Count;
					udo.Attachments.Add();
					// Source is copied without a null check, so a null source is stored as null.
					udo.Attachments.U_Source = attachment.Source;
				}
			});
			// Item properties are the last child table rebuilt, using the same delete-then-append
			// pattern.
			if(model.ItemProperties == null) model.ItemProperties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocolItemProperties>();
			var itemPropertiesMasterBean = (udo.ItemProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
			foreach (var position in itemPropertiesMasterBean.Where(p => (p.SubBeanKey == ProcessForceConstants.changeRowType.Nothing) || (p.SubBeanKey == ProcessForceConstants.changeRowType.Added)).Select(x => x.Position).OrderByDescending(y => y))
			{
				udo.ItemProperties.DelRowAtPos(position);
			}
			model.ItemProperties.ForEach(itemProperty =>
			{
				// Appended rows again need VisOrder 0 or exactly udo.ItemProperties.Count.
				if(itemProperty.VisOrder == udo.ItemProperties.Count || itemProperty.VisOrder == 0)
				{
					itemProperty.VisOrder = udo.ItemProperties.Count;
					udo.ItemProperties.Add();
					// Both the item code and the property code are assigned without null checks.
					udo.ItemProperties.U_ItemCode = itemProperty.U_ItemCode;
					udo.ItemProperties.U_PropCode = itemProperty.PropCode;
				}
			});
			// The object passed in is returned, now carrying both the header changes and the
			// rebuilt child rows.
			return udo;
		}
	}
}
