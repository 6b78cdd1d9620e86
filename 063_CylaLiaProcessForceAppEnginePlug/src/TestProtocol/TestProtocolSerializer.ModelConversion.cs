/*
 * Converts a test protocol in both directions between its ProcessForce document object (the
 * ITestProtocol UDO with seven child-row collections) and the plugin's TestProtocol model. ToModel
 * builds a fresh model from the header and then walks each child collection, copying filled rows
 * into new model rows. UdoFromModel and UdoFromModelNoDbFields go the other way: they first prune
 * UDO rows the model no longer lists, then update matched rows or append rows for model lines
 * numbered 0. The child collections are processed one after another against the same udo, whose
 * per-collection current line is moved as rows are added. User-defined fields go through
 * UDFsToModel and UDFsToUdo for every row, and for the header last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
	public partial class TestProtocolSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocol,
		CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocol>
	{
		/// <summary>
		/// Takes no arguments and sets nothing; this part declares no fields, so the methods below
		/// work only on the model and udo passed to them and on base-class helpers.
		/// </summary>
		public TestProtocolSerializer()
		{
		}

	

		#region UdoToModel funcions

		/// <summary>
		/// Appends one model row for each Properties row whose IsRowFilled() returns true and skips
		/// the rest, so a UDO with three rows, the last of them blank, yields two model rows. The
		/// filter is materialised with ToList before ForEach runs. Each new row is added to
		/// model.Properties before UDFsToModel copies its user-defined fields onto it; every
		/// serialize method below follows this same filter, copy and append pattern.
		/// </summary>
		private void serializeProperties(Models.TestProtocol model, ITestProtocol udo)
		{
			udo.Properties.Where(udoProperties => (udoProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(ITestProtocolProperties udoProperties)
			{
				var modelProperties = new Models.TestProtocolProperties
				{

					Object=udoProperties.Object,
					LogInst=udoProperties.LogInst,
					U_PrpCode=udoProperties.U_PrpCode,
					U_Expression=udoProperties.U_Expression,
					U_RangeValueFrom=udoProperties.U_RangeValueFrom,
					U_RangeValueTo=udoProperties.U_RangeValueTo,
					U_ValidFromDate=udoProperties.U_ValidFromDate,
					U_ValidToDate=udoProperties.U_ValidToDate,
					U_UnitOfMeasure=udoProperties.U_UnitOfMeasure,
					U_RefCode=udoProperties.U_RefCode,
					U_Remarks=udoProperties.U_Remarks,
					U_Sequence=udoProperties.U_Sequence,
					U_LineNum=udoProperties.U_LineNum,
				};
				// Rows are appended in UDO order, so model.Properties keeps the UDO sequence.
				// U_LineNum is copied so that deserializeProperties can later match this row back
				// to its UDO line.
				model.Properties.Add(modelProperties);
				// The row already sits in the model list when its user-defined fields are filled
				// in, so the list and the row refer to the same object.
				UDFsToModel(udoProperties, modelProperties);
			});

		}

		/// <summary>
		/// Same filter, copy and append pattern as serializeProperties, applied to the Resources
		/// collection. The model row carries Object, LogInst and the resource U_ fields, including
		/// U_LineNum for matching on the way back.
		/// </summary>
		private void serializeResources(Models.TestProtocol model, ITestProtocol udo)
		{
			udo.Resources.Where(udoResources => (udoResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(ITestProtocolResources udoResources)
			{
				var modelResources = new Models.TestProtocolResources
				{

					Object=udoResources.Object,
					LogInst=udoResources.LogInst,
					U_RscCode=udoResources.U_RscCode,
					U_ValidFrom=udoResources.U_ValidFrom,
					U_ValidTo=udoResources.U_ValidTo,
					U_Quantity=udoResources.U_Quantity,
					U_Remarks=udoResources.U_Remarks,
					U_WhsCode=udoResources.U_WhsCode,
					U_LineNum=udoResources.U_LineNum,
				};
				// Appended in UDO order, after the blank rows have been filtered out.
				model.Resources.Add(modelResources);
				UDFsToModel(udoResources, modelResources);
			});

		}

		/// <summary>
		/// Same pattern for Items. Each model row gets Object, LogInst, item code, warehouse,
		/// quantity, validity dates, remarks and U_LineNum.
		/// </summary>
		private void serializeItems(Models.TestProtocol model, ITestProtocol udo)
		{
			udo.Items.Where(udoItems => (udoItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(ITestProtocolItems udoItems)
			{
				var modelItems = new Models.TestProtocolItems
				{

					Object=udoItems.Object,
					LogInst=udoItems.LogInst,
					U_ItemCode=udoItems.U_ItemCode,
					U_WhsCode=udoItems.U_WhsCode,
					U_Quantity=udoItems.U_Quantity,
					U_ValidFrom=udoItems.U_ValidFrom,
					U_ValidTo=udoItems.U_ValidTo,
					U_Remarks=udoItems.U_Remarks,
					U_LineNum=udoItems.U_LineNum,
				};
				// Appended before UDFsToModel runs, as in the other serialize helpers.
				model.Items.Add(modelItems);
				UDFsToModel(udoItems, modelItems);
			});

		}

		/// <summary>
		/// Unlike Properties, Resources and Items, this copies only U_ fields: Object and LogInst
		/// are not set on the model row. U_LineNum is still copied, and it is what
		/// deserializeFrequencyRules matches on.
		/// </summary>
		private void serializeFrequencyRules(Models.TestProtocol model, ITestProtocol udo)
		{
			udo.FrequencyRules.Where(udoFrequencyRules => (udoFrequencyRules as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(ITestProtocolFrequencyRules udoFrequencyRules)
			{
				var modelFrequencyRules = new Models.TestProtocolFrequencyRules
				{

					U_RuleCode=udoFrequencyRules.U_RuleCode,
					U_CounterSchemeCode=udoFrequencyRules.U_CounterSchemeCode,
					U_Active=udoFrequencyRules.U_Active,
					U_UseFor=udoFrequencyRules.U_UseFor,
					U_BPQualCodeFrom=udoFrequencyRules.U_BPQualCodeFrom,
					U_BPQualCodeTo=udoFrequencyRules.U_BPQualCodeTo,
					U_BPQualRatingFrom=udoFrequencyRules.U_BPQualRatingFrom,
					U_BPQualRatingTo=udoFrequencyRules.U_BPQualRatingTo,
					U_CounterValue=udoFrequencyRules.U_CounterValue,
					U_CloseQcTests=udoFrequencyRules.U_CloseQcTests,
					U_PenaltyQcTest=udoFrequencyRules.U_PenaltyQcTest,
					U_PenaltyCounterVal=udoFrequencyRules.U_PenaltyCounterVal,
					U_Remarks=udoFrequencyRules.U_Remarks,
					U_LineNum=udoFrequencyRules.U_LineNum,
				};
				// Blank rows were dropped by the IsRowFilled filter, so the model list can be
				// shorter than the UDO collection.
				model.FrequencyRules.Add(modelFrequencyRules);
				UDFsToModel(udoFrequencyRules, modelFrequencyRules);
			});

		}

		/// <summary>
		/// Like serializeFrequencyRules, this copies only U_ fields and leaves Object and LogInst
		/// unset on the model row. U_LineNum is kept for the reverse mapping.
		/// </summary>
		private void serializeQualityPlans(Models.TestProtocol model, ITestProtocol udo)
		{
			udo.QualityPlans.Where(udoQualityPlans => (udoQualityPlans as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(ITestProtocolQualityPlans udoQualityPlans)
			{
				var modelQualityPlans = new Models.TestProtocolQualityPlans
				{

					U_QualityPlanCode=udoQualityPlans.U_QualityPlanCode,
					U_Active=udoQualityPlans.U_Active,
					U_UseFor=udoQualityPlans.U_UseFor,
					U_BPQualCodeFrom=udoQualityPlans.U_BPQualCodeFrom,
					U_BPQualCodeTo=udoQualityPlans.U_BPQualCodeTo,
					U_BPQualRatingFrom=udoQualityPlans.U_BPQualRatingFrom,
					U_BPQualRatingTo=udoQualityPlans.U_BPQualRatingTo,
					U_Remarks=udoQualityPlans.U_Remarks,
					U_LineNum=udoQualityPlans.U_LineNum,
				};
				// Appended in UDO order, ahead of its user-defined fields.
				model.QualityPlans.Add(modelQualityPlans);
				UDFsToModel(udoQualityPlans, modelQualityPlans);
			});

		}

		/// <summary>
		/// Also copies Code, which no other collection in this file copies, alongside Object,
		/// LogInst, the path and file fields, the attachment date and U_LineNum.
		/// </summary>
		private void serializeAttachments(Models.TestProtocol model, ITestProtocol udo)
		{
			udo.Attachments.Where(udoAttachments => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(ITestProtocolAttachments udoAttachments)
			{
				var modelAttachments = new Models.TestProtocolAttachments
				{
					Code=udoAttachments.Code,
					Object=udoAttachments.Object,
					LogInst=udoAttachments.LogInst,
					U_Path=udoAttachments.U_Path,
					U_FullPath=udoAttachments.U_FullPath,
					U_FileName=udoAttachments.U_FileName,
					U_AttDate=udoAttachments.U_AttDate,
					U_LineNum=udoAttachments.U_LineNum,
				};
				// As elsewhere, the row is listed before UDFsToModel fills its user-defined
				// fields.
				model.Attachments.Add(modelAttachments);
				UDFsToModel(udoAttachments, modelAttachments);
			});

		}

		/// <summary>
		/// Copies LogInst but not Object, and carries no unit of measure, unlike
		/// serializeProperties. The rest of the fields and the pattern match that method.
		/// </summary>
		private void serializeItemProperties(Models.TestProtocol model, ITestProtocol udo)
		{
			udo.ItemProperties.Where(udoItemProperties => (udoItemProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(delegate(ITestProtocolItemProperties udoItemProperties)
			{
				var modelItemProperties = new Models.TestProtocolItemProperties
				{

					LogInst=udoItemProperties.LogInst,
					U_PrpCode=udoItemProperties.U_PrpCode,
					U_Expression=udoItemProperties.U_Expression,
					U_RangeValueFrom=udoItemProperties.U_RangeValueFrom,
					U_RangeValueTo=udoItemProperties.U_RangeValueTo,
					U_ValidFromDate=udoItemProperties.U_ValidFromDate,
					U_ValidToDate=udoItemProperties.U_ValidToDate,
					U_RefCode=udoItemProperties.U_RefCode,
					U_Remarks=udoItemProperties.U_Remarks,
					U_Sequence=udoItemProperties.U_Sequence,
					U_LineNum=udoItemProperties.U_LineNum,
				};
				// Last collection serialized by ToModel before the header's user-defined fields.
				model.ItemProperties.Add(modelItemProperties);
				UDFsToModel(udoItemProperties, modelItemProperties);
			});

		}
		#endregion

		#region  ModelToUdo Functions

		private void deserializeProperties(Models.TestProtocol model, ITestProtocol udo)
		{
			// The snapshot is taken through Clone, so the removal query below iterates a list
			// rather than the collection that Remove changes.
			var propertiesMasterBean = udo.Properties.Clone().Cast<IUDOChildBean>().ToList();
			// All positions are collected and sorted in descending order before any Remove runs.
			// If a removal shifts later rows down, the positions still waiting are all lower and
			// stay valid. For example, removing 3 and then 1 hits both intended rows, where
			// removing 1 first could move the old row 3 to position 2.
			foreach (var position in propertiesMasterBean.Where(childBean => !model.Properties.Any(properties => (childBean as ITestProtocolProperties).U_LineNum == properties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
			{
				udo.Properties.Remove(position);
			}
			// The snapshot is taken again after the removals, so the U_LineNum lookups below see
			// only the rows that survived.
			propertiesMasterBean = udo.Properties.Clone().Cast<IUDOChildBean>().ToList();
			model.Properties.ForEach(delegate(Models.TestProtocolProperties properties)
			{
				ITestProtocolProperties udoProperties=null;
				// U_LineNum 0 marks a model row as new. The cursor goes to the last row; if that
				// row is filled, a fresh row is added and selected, and otherwise the unfilled
				// last row is reused. udo.Properties itself then stands for the row, so every
				// assignment below writes to whichever line is current.
				if (properties.U_LineNum == 0)
				{
					udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
					if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Properties.Add();
						udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
					}
					udoProperties = udo.Properties;
				}
				else
				{
					// Any other U_LineNum must match a surviving row. The first pass kept only
					// filled rows whose number appears in the model, so a miss means no filled UDO
					// row had that number. NotFoundException is then raised with the member path
					// and the number, and earlier removals and row updates stay applied.
					udoProperties = propertiesMasterBean.FirstOrDefault(childBean => (childBean as ITestProtocolProperties).U_LineNum == properties.U_LineNum) as ITestProtocolProperties;
					if (udoProperties == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocolProperties.U_LineNum", string.Format("{0}", properties.U_LineNum));
					}
				}
				// Each field is written only when the model supplies it: a null reference or an
				// empty nullable leaves the UDO value as it was. This path can set values but
				// never clear one; nullable values are unwrapped with .Value before assignment.
				if (properties.U_PrpCode!=null)
				{
					udoProperties.U_PrpCode=properties.U_PrpCode;
				}
					if (properties.U_Expression.HasValue)
					{
						udoProperties.U_Expression=properties.U_Expression.Value;
					}
					if (properties.U_RangeValueFrom.HasValue)
					{
						udoProperties.U_RangeValueFrom=properties.U_RangeValueFrom.Value;
					}
					if (properties.U_RangeValueTo.HasValue)
					{
						udoProperties.U_RangeValueTo=properties.U_RangeValueTo.Value;
					}
					if (properties.U_ValidFromDate.HasValue)
					{
						udoProperties.U_ValidFromDate=properties.U_ValidFromDate.Value;
					}
					if (properties.U_ValidToDate.HasValue)
					{
						udoProperties.U_ValidToDate=properties.U_ValidToDate.Value;
					}
				if (properties.U_UnitOfMeasure!=null)
				{
					udoProperties.U_UnitOfMeasure=properties.U_UnitOfMeasure;
				}
				if (properties.U_RefCode!=null)
				{
					udoProperties.U_RefCode=properties.U_RefCode;
				}
				if (properties.U_Remarks!=null)
				{
					udoProperties.U_Remarks=properties.U_Remarks;
				}
					if (properties.U_Sequence.HasValue)
					{
						udoProperties.U_Sequence=properties.U_Sequence.Value;
					}
				// User-defined fields are written last, to the row chosen above. Every deserialize
				// method in this file passes true as the third argument.
				UDFsToUdo(udoProperties, properties, true);
			});

		}

		/// <summary>
		/// Same two-pass prune-then-upsert as deserializeProperties, applied to udo.Resources
		/// against model.Resources. U_LineNum is never assigned here; it is used only to match
		/// rows.
		/// </summary>
		private void deserializeResources(Models.TestProtocol model, ITestProtocol udo)
		{
			var resourcesMasterBean = udo.Resources.Clone().Cast<IUDOChildBean>().ToList();
			// Removes rows that are unfilled or absent from the model, highest position first, for
			// the same index-shifting reason as in deserializeProperties.
			foreach (var position in resourcesMasterBean.Where(childBean => !model.Resources.Any(resources => (childBean as ITestProtocolResources).U_LineNum == resources.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
			{
				udo.Resources.Remove(position);
			}
			// Re-snapshot so the lookups see the post-removal rows.
			resourcesMasterBean = udo.Resources.Clone().Cast<IUDOChildBean>().ToList();
			model.Resources.ForEach(delegate(Models.TestProtocolResources resources)
			{
				ITestProtocolResources udoResources=null;
				// A model line numbered 0 reuses an unfilled last row or appends a new one, then
				// writes through the collection's current line.
				if (resources.U_LineNum == 0)
				{
					udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
					if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Resources.Add();
						udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
					}
					udoResources = udo.Resources;
				}
				else
				{
					// A nonzero line with no surviving match throws NotFoundException partway
					// through the loop.
					udoResources = resourcesMasterBean.FirstOrDefault(childBean => (childBean as ITestProtocolResources).U_LineNum == resources.U_LineNum) as ITestProtocolResources;
					if (udoResources == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocolResources.U_LineNum", string.Format("{0}", resources.U_LineNum));
					}
				}
				// Null or empty model values leave the matching UDO resource field unchanged.
				if (resources.U_RscCode!=null)
				{
					udoResources.U_RscCode=resources.U_RscCode;
				}
					if (resources.U_ValidFrom.HasValue)
					{
						udoResources.U_ValidFrom=resources.U_ValidFrom.Value;
					}
					if (resources.U_ValidTo.HasValue)
					{
						udoResources.U_ValidTo=resources.U_ValidTo.Value;
					}
					if (resources.U_Quantity.HasValue)
					{
						udoResources.U_Quantity=resources.U_Quantity.Value;
					}
				if (resources.U_Remarks!=null)
				{
					udoResources.U_Remarks=resources.U_Remarks;
				}
				if (resources.U_WhsCode!=null)
				{
					udoResources.U_WhsCode=resources.U_WhsCode;
				}
				UDFsToUdo(udoResources, resources, true);
			});

		}

		/// <summary>
		/// Same prune-then-upsert for Items: unmatched or unfilled rows are dropped, model lines
		/// numbered 0 become new rows, and other lines update the row with the same U_LineNum.
		/// </summary>
		private void deserializeItems(Models.TestProtocol model, ITestProtocol udo)
		{
			var itemsMasterBean = udo.Items.Clone().Cast<IUDOChildBean>().ToList();
			// Descending positions keep each pending removal pointing at its intended row.
			foreach (var position in itemsMasterBean.Where(childBean => !model.Items.Any(items => (childBean as ITestProtocolItems).U_LineNum == items.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
			{
				udo.Items.Remove(position);
			}
			itemsMasterBean = udo.Items.Clone().Cast<IUDOChildBean>().ToList();
			model.Items.ForEach(delegate(Models.TestProtocolItems items)
			{
				ITestProtocolItems udoItems=null;
				// New-row branch: reuse the unfilled last line or add one, then write through
				// udo.Items at its current line.
				if (items.U_LineNum == 0)
				{
					udo.Items.SetCurrentLine(udo.Items.Count - 1);
					if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Items.Add();
						udo.Items.SetCurrentLine(udo.Items.Count - 1);
					}
					udoItems = udo.Items;
				}
				else
				{
					// The lookup is against the re-taken snapshot; a miss raises NotFoundException
					// naming ITestProtocolItems.U_LineNum.
					udoItems = itemsMasterBean.FirstOrDefault(childBean => (childBean as ITestProtocolItems).U_LineNum == items.U_LineNum) as ITestProtocolItems;
					if (udoItems == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocolItems.U_LineNum", string.Format("{0}", items.U_LineNum));
					}
				}
				// Only non-null or non-empty values are copied; the others keep their UDO values.
				if (items.U_ItemCode!=null)
				{
					udoItems.U_ItemCode=items.U_ItemCode;
				}
				if (items.U_WhsCode!=null)
				{
					udoItems.U_WhsCode=items.U_WhsCode;
				}
					if (items.U_Quantity.HasValue)
					{
						udoItems.U_Quantity=items.U_Quantity.Value;
					}
					if (items.U_ValidFrom.HasValue)
					{
						udoItems.U_ValidFrom=items.U_ValidFrom.Value;
					}
					if (items.U_ValidTo.HasValue)
					{
						udoItems.U_ValidTo=items.U_ValidTo.Value;
					}
				if (items.U_Remarks!=null)
				{
					udoItems.U_Remarks=items.U_Remarks;
				}
				UDFsToUdo(udoItems, items, true);
			});

		}

		/// <summary>
		/// Same prune-then-upsert for FrequencyRules. U_Active is checked against null here, so on
		/// this collection it is reference-typed, while deserializeQualityPlans checks U_Active
		/// with HasValue.
		/// </summary>
		private void deserializeFrequencyRules(Models.TestProtocol model, ITestProtocol udo)
		{
			var frequencyRulesMasterBean = udo.FrequencyRules.Clone().Cast<IUDOChildBean>().ToList();
			// Rows to drop are removed from the highest position down, as in the other deserialize
			// methods.
			foreach (var position in frequencyRulesMasterBean.Where(childBean => !model.FrequencyRules.Any(frequencyRules => (childBean as ITestProtocolFrequencyRules).U_LineNum == frequencyRules.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
			{
				udo.FrequencyRules.Remove(position);
			}
			frequencyRulesMasterBean = udo.FrequencyRules.Clone().Cast<IUDOChildBean>().ToList();
			model.FrequencyRules.ForEach(delegate(Models.TestProtocolFrequencyRules frequencyRules)
			{
				ITestProtocolFrequencyRules udoFrequencyRules=null;
				if (frequencyRules.U_LineNum == 0)
				{
					udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
					if ((udo.FrequencyRules as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.FrequencyRules.Add();
						udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
					}
					udoFrequencyRules = udo.FrequencyRules;
				}
				else
				{
					// A nonzero line must exist among the surviving rows, or NotFoundException is
					// thrown.
					udoFrequencyRules = frequencyRulesMasterBean.FirstOrDefault(childBean => (childBean as ITestProtocolFrequencyRules).U_LineNum == frequencyRules.U_LineNum) as ITestProtocolFrequencyRules;
					if (udoFrequencyRules == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocolFrequencyRules.U_LineNum", string.Format("{0}", frequencyRules.U_LineNum));
					}
				}
				// Every rule field, including the counter and penalty values, is assigned only
				// when the model supplies a value.
				if (frequencyRules.U_RuleCode!=null)
				{
					udoFrequencyRules.U_RuleCode=frequencyRules.U_RuleCode;
				}
				if (frequencyRules.U_CounterSchemeCode!=null)
				{
					udoFrequencyRules.U_CounterSchemeCode=frequencyRules.U_CounterSchemeCode;
				}
				if (frequencyRules.U_Active!=null)
				{
					udoFrequencyRules.U_Active=frequencyRules.U_Active;
				}
					if (frequencyRules.U_UseFor.HasValue)
					{
						udoFrequencyRules.U_UseFor=frequencyRules.U_UseFor.Value;
					}
				if (frequencyRules.U_BPQualCodeFrom!=null)
				{
					udoFrequencyRules.U_BPQualCodeFrom=frequencyRules.U_BPQualCodeFrom;
				}
				if (frequencyRules.U_BPQualCodeTo!=null)
				{
					udoFrequencyRules.U_BPQualCodeTo=frequencyRules.U_BPQualCodeTo;
				}
					if (frequencyRules.U_BPQualRatingFrom.HasValue)
					{
						udoFrequencyRules.U_BPQualRatingFrom=frequencyRules.U_BPQualRatingFrom.Value;
					}
					if (frequencyRules.U_BPQualRatingTo.HasValue)
					{
						udoFrequencyRules.U_BPQualRatingTo=frequencyRules.U_BPQualRatingTo.Value;
					}
					if (frequencyRules.U_CounterValue.HasValue)
					{
						udoFrequencyRules.U_CounterValue=frequencyRules.U_CounterValue.Value;
					}
				if (frequencyRules.U_CloseQcTests!=null)
				{
					udoFrequencyRules.U_CloseQcTests=frequencyRules.U_CloseQcTests;
				}
				if (frequencyRules.U_PenaltyQcTest!=null)
				{
					udoFrequencyRules.U_PenaltyQcTest=frequencyRules.U_PenaltyQcTest;
				}
					if (frequencyRules.U_PenaltyCounterVal.HasValue)
					{
						udoFrequencyRules.U_PenaltyCounterVal=frequencyRules.U_PenaltyCounterVal.Value;
					}
				if (frequencyRules.U_Remarks!=null)
				{
					udoFrequencyRules.U_Remarks=frequencyRules.U_Remarks;
				}
				UDFsToUdo(udoFrequencyRules, frequencyRules, true);
			});

		}

		/// <summary>
		/// Same prune-then-upsert for QualityPlans, matching model rows to UDO rows by U_LineNum.
		/// </summary>
		private void deserializeQualityPlans(Models.TestProtocol model, ITestProtocol udo)
		{
			var qualityPlansMasterBean = udo.QualityPlans.Clone().Cast<IUDOChildBean>().ToList();
			// Highest positions are removed first so that earlier removals do not shift the later
			// targets.
			foreach (var position in qualityPlansMasterBean.Where(childBean => !model.QualityPlans.Any(qualityPlans => (childBean as ITestProtocolQualityPlans).U_LineNum == qualityPlans.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
			{
				udo.QualityPlans.Remove(position);
			}
			qualityPlansMasterBean = udo.QualityPlans.Clone().Cast<IUDOChildBean>().ToList();
			model.QualityPlans.ForEach(delegate(Models.TestProtocolQualityPlans qualityPlans)
			{
				ITestProtocolQualityPlans udoQualityPlans=null;
				// New quality-plan rows follow the same reuse-or-add rule on the last line.
				if (qualityPlans.U_LineNum == 0)
				{
					udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
					if ((udo.QualityPlans as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.QualityPlans.Add();
						udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
					}
					udoQualityPlans = udo.QualityPlans;
				}
				else
				{
					// A miss among the surviving rows raises NotFoundException naming
					// ITestProtocolQualityPlans.U_LineNum.
					udoQualityPlans = qualityPlansMasterBean.FirstOrDefault(childBean => (childBean as ITestProtocolQualityPlans).U_LineNum == qualityPlans.U_LineNum) as ITestProtocolQualityPlans;
					if (udoQualityPlans == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocolQualityPlans.U_LineNum", string.Format("{0}", qualityPlans.U_LineNum));
					}
				}
				if (qualityPlans.U_QualityPlanCode!=null)
				{
					udoQualityPlans.U_QualityPlanCode=qualityPlans.U_QualityPlanCode;
				}
					// U_Active is nullable here and is assigned only when it has a value.
					if (qualityPlans.U_Active.HasValue)
					{
						udoQualityPlans.U_Active=qualityPlans.U_Active.Value;
					}
					if (qualityPlans.U_UseFor.HasValue)
					{
						udoQualityPlans.U_UseFor=qualityPlans.U_UseFor.Value;
					}
				if (qualityPlans.U_BPQualCodeFrom!=null)
				{
					udoQualityPlans.U_BPQualCodeFrom=qualityPlans.U_BPQualCodeFrom;
				}
				if (qualityPlans.U_BPQualCodeTo!=null)
				{
					udoQualityPlans.U_BPQualCodeTo=qualityPlans.U_BPQualCodeTo;
				}
					if (qualityPlans.U_BPQualRatingFrom.HasValue)
					{
						udoQualityPlans.U_BPQualRatingFrom=qualityPlans.U_BPQualRatingFrom.Value;
					}
					if (qualityPlans.U_BPQualRatingTo.HasValue)
					{
						udoQualityPlans.U_BPQualRatingTo=qualityPlans.U_BPQualRatingTo.Value;
					}
				if (qualityPlans.U_Remarks!=null)
				{
					udoQualityPlans.U_Remarks=qualityPlans.U_Remarks;
				}
				UDFsToUdo(udoQualityPlans, qualityPlans, true);
			});

		}

		/// <summary>
		/// Same prune-then-upsert for Attachments. Code, Object and LogInst, which
		/// serializeAttachments reads, are not written back; only the path, full path, file name,
		/// date and user-defined fields flow into the UDO.
		/// </summary>
		private void deserializeAttachments(Models.TestProtocol model, ITestProtocol udo)
		{
			var attachmentsMasterBean = udo.Attachments.Clone().Cast<IUDOChildBean>().ToList();
			// Descending removal order, as in the other deserialize methods.
			foreach (var position in attachmentsMasterBean.Where(childBean => !model.Attachments.Any(attachments => (childBean as ITestProtocolAttachments).U_LineNum == attachments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
			{
				udo.Attachments.Remove(position);
			}
			attachmentsMasterBean = udo.Attachments.Clone().Cast<IUDOChildBean>().ToList();
			model.Attachments.ForEach(delegate(Models.TestProtocolAttachments attachments)
			{
				ITestProtocolAttachments udoAttachments=null;
				if (attachments.U_LineNum == 0)
				{
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Attachments.Add();
						udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					}
					udoAttachments = udo.Attachments;
				}
				else
				{
					// A nonzero line must match a surviving attachment row, or NotFoundException
					// is thrown.
					udoAttachments = attachmentsMasterBean.FirstOrDefault(childBean => (childBean as ITestProtocolAttachments).U_LineNum == attachments.U_LineNum) as ITestProtocolAttachments;
					if (udoAttachments == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocolAttachments.U_LineNum", string.Format("{0}", attachments.U_LineNum));
					}
				}
				// Attachment fields follow the same rule: absent values keep the existing UDO
				// contents.
				if (attachments.U_Path!=null)
				{
					udoAttachments.U_Path=attachments.U_Path;
				}
				if (attachments.U_FullPath!=null)
				{
					udoAttachments.U_FullPath=attachments.U_FullPath;
				}
				if (attachments.U_FileName!=null)
				{
					udoAttachments.U_FileName=attachments.U_FileName;
				}
					if (attachments.U_AttDate.HasValue)
					{
						udoAttachments.U_AttDate=attachments.U_AttDate.Value;
					}
				UDFsToUdo(udoAttachments, attachments, true);
			});

		}

		/// <summary>
		/// Same prune-then-upsert for ItemProperties. It writes no unit of measure, unlike
		/// deserializeProperties.
		/// </summary>
		private void deserializeItemProperties(Models.TestProtocol model, ITestProtocol udo)
		{
			var itemPropertiesMasterBean = udo.ItemProperties.Clone().Cast<IUDOChildBean>().ToList();
			// Unfilled or unmatched rows are removed from the highest position down.
			foreach (var position in itemPropertiesMasterBean.Where(childBean => !model.ItemProperties.Any(itemProperties => (childBean as ITestProtocolItemProperties).U_LineNum == itemProperties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
			{
				udo.ItemProperties.Remove(position);
			}
			itemPropertiesMasterBean = udo.ItemProperties.Clone().Cast<IUDOChildBean>().ToList();
			model.ItemProperties.ForEach(delegate(Models.TestProtocolItemProperties itemProperties)
			{
				ITestProtocolItemProperties udoItemProperties=null;
				// New item-property rows reuse a blank last line or get a freshly added one.
				if (itemProperties.U_LineNum == 0)
				{
					udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
					if ((udo.ItemProperties as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.ItemProperties.Add();
						udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
					}
					udoItemProperties = udo.ItemProperties;
				}
				else
				{
					// An unmatched nonzero line stops processing with NotFoundException, leaving
					// the collections handled before it already changed.
					udoItemProperties = itemPropertiesMasterBean.FirstOrDefault(childBean => (childBean as ITestProtocolItemProperties).U_LineNum == itemProperties.U_LineNum) as ITestProtocolItemProperties;
					if (udoItemProperties == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocolItemProperties.U_LineNum", string.Format("{0}", itemProperties.U_LineNum));
					}
				}
				// Fields are copied only when present in the model, and nullable values are
				// unwrapped.
				if (itemProperties.U_PrpCode!=null)
				{
					udoItemProperties.U_PrpCode=itemProperties.U_PrpCode;
				}
					if (itemProperties.U_Expression.HasValue)
					{
						udoItemProperties.U_Expression=itemProperties.U_Expression.Value;
					}
					if (itemProperties.U_RangeValueFrom.HasValue)
					{
						udoItemProperties.U_RangeValueFrom=itemProperties.U_RangeValueFrom.Value;
					}
					if (itemProperties.U_RangeValueTo.HasValue)
					{
						udoItemProperties.U_RangeValueTo=itemProperties.U_RangeValueTo.Value;
					}
					if (itemProperties.U_ValidFromDate.HasValue)
					{
						udoItemProperties.U_ValidFromDate=itemProperties.U_ValidFromDate.Value;
					}
					if (itemProperties.U_ValidToDate.HasValue)
					{
						udoItemProperties.U_ValidToDate=itemProperties.U_ValidToDate.Value;
					}
				if (itemProperties.U_RefCode!=null)
				{
					udoItemProperties.U_RefCode=itemProperties.U_RefCode;
				}
				if (itemProperties.U_Remarks!=null)
				{
					udoItemProperties.U_Remarks=itemProperties.U_Remarks;
				}
					if (itemProperties.U_Sequence.HasValue)
					{
						udoItemProperties.U_Sequence=itemProperties.U_Sequence.Value;
					}
				UDFsToUdo(udoItemProperties, itemProperties, true);
			});

		}

		#endregion

		#region Boundary functions

		/// <summary>
		/// Builds a new model: header fields through SetFields, then ChildBeanToModel, then the
		/// seven child collections in a fixed order, and the header's user-defined fields last.
		/// Each serialize helper only appends to the model's lists, so it relies on the new model
		/// already providing them.
		/// </summary>
		public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocol ToModel(ITestProtocol udo)
		{
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocol model = new Models.TestProtocol();
			SetFields(udo, model);
			ChildBeanToModel(udo, model);
			serializeProperties(model, udo);
			serializeResources(model, udo);
			serializeItems(model, udo);
			serializeFrequencyRules(model, udo);
			serializeQualityPlans(model, udo);
			serializeAttachments(model, udo);
			serializeItemProperties(model, udo);
			// Header user-defined fields are copied after all child rows are in place.
			UDFsToModel(udo, model);
			return model;
		}

		/// <summary>
		/// Matches UdoFromModel step for step, except that ChildBeanFromModel receives false as a
		/// third argument. udo.Fine() is called before any row is touched.
		/// </summary>
		public void UdoFromModelNoDbFields(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocol model, ITestProtocol udo)
		{
			udo.Fine();
			ChildBeanFromModel(model, udo, false);
			deserializeProperties(model, udo);
			deserializeResources(model, udo);
			deserializeItems(model, udo);
			deserializeFrequencyRules(model, udo);
			deserializeQualityPlans(model, udo);
			deserializeAttachments(model, udo);
			deserializeItemProperties(model, udo);
			// The header's user-defined fields are written after every child collection has been
			// pruned and updated.
			UDFsToUdo(udo, model);
		}

		/// <summary>
		/// Writes the model into an existing udo: udo.Fine() first, then ChildBeanFromModel, then
		/// each child collection is pruned and upserted in a fixed order, and the header's
		/// user-defined fields last. A NotFoundException from any collection stops the sequence,
		/// and the collections handled before it stay changed.
		/// </summary>
		public override void UdoFromModel(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol.TestProtocol model, ITestProtocol udo)
		{
			udo.Fine();
			ChildBeanFromModel(model, udo);
			deserializeProperties(model, udo);
			deserializeResources(model, udo);
			deserializeItems(model, udo);
			deserializeFrequencyRules(model, udo);
			deserializeQualityPlans(model, udo);
			deserializeAttachments(model, udo);
			deserializeItemProperties(model, udo);
			// Reached only if every collection matched all its nonzero line numbers.
			UDFsToUdo(udo, model);
		}
		#endregion

	}
}
