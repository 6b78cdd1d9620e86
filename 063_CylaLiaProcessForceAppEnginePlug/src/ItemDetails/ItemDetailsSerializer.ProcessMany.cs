/*
 * Moves ItemDetails child rows between the plugin model and the UDO, in both directions.
 * ProcessManyWithItemsUdo writes model rows into the UDO. A row with line number zero goes into a
 * new or reused trailing row, and any other line updates the matching existing bean; only the
 * fields the model supplies are copied. ProcessManyWithItemsModel collects UDO child beans
 * according to whether the model has their line number and whether they are filled, and
 * ProcessManyWithUdoModel rebuilds the model's child lists from UDO beans. All three take
 * positional lists whose index fixes the collection: 0 revisions, 1 attachments, 2
 * classifications, 3 properties, 4 groups, 5 phrases, 6 texts. Each row also passes through
 * UDFsToUdo or UDFsToModel after its typed fields.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
	public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<Models.Models.ItemDetails.ItemDetails, IItemDetails>
	{
		/// <summary>
		/// Applies every model child row for revisions through phrases to the UDO, one collection
		/// after another, and returns the same udo instance. itemsMasterBeans needs at least six
		/// entries in the fixed index order, or the indexer throws. Each entry supplies, through
		/// GetList, the existing rows that nonzero line numbers are matched against. An empty model
		/// list leaves its UDO collection untouched.
		/// </summary>
		public override IUDOBean ProcessManyWithItemsUdo(Models.Models.ItemDetails.ItemDetails model, IItemDetails udo, List<IUDOBean> itemsMasterBeans,
			IUDOSerializer udfSerializerValue)
		{
			// These are the existing revision rows. Nonzero model line numbers are looked up here
			// rather than in udo.Revisions, so those updates land on these bean objects.
			var revisionsMasterBean = itemsMasterBeans[0].GetList<IItemDetailsRevisions>();
			model.Revisions.ForEach(revisions =>
			{
				IItemDetailsRevisions item = null;
				// Line number zero marks a row the UDO doesn't hold yet. Any other value must
				// already exist among the master beans, or the row throws below.
				if (revisions.U_LineNum == 0)
				{
					udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
					if (udo.Revisions.IsRowFilled())
					{
						udo.Revisions.Add();
						udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
					}

					// The collection object itself serves as the current row, so the property
					// writes below go into whichever line SetCurrentLine selected. A second
					// zero-numbered row in the same call appends a new row only if IsRowFilled
					// reports the row just written as filled; otherwise it writes over that row
					// again.
					item = udo.Revisions;
				}
				else
				{
					// FirstOrDefault returns the first bean with that line number, so a later
					// duplicate in the master list is never updated. Two model rows with the same
					// number update the same bean, and the later row's values win.
					item = revisionsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == revisions.U_LineNum) as IItemDetailsRevisions;
				}

				// The first unknown line number fails the whole call. Rows already processed, in
				// this collection or earlier ones, stay written to their beans.
				if (item == null)
				{
					// The key is the interface's full type name followed by .U_LineNum, and the
					// value is the requested number, for example 7 for a model row with U_LineNum
					// 7.
					throw new NotFoundException($"{typeof(IItemDetailsRevisions).FullName}.{nameof(IItemDetailsRevisions.U_LineNum)}", $"{revisions.U_LineNum}");
				}

				// From here on, a field is written only when the model provides it. A null
				// reference or an empty nullable leaves the bean's current value, so this path
				// cannot clear a field.
				if (revisions.U_Code != null)
				{
					item.U_Code = revisions.U_Code;
				}

				if (revisions.U_ParentItemCode != null)
				{
					item.U_ParentItemCode = revisions.U_ParentItemCode;
				}

				if (revisions.U_Description != null)
				{
					item.U_Description = revisions.U_Description;
				}

				if (revisions.U_Status.HasValue)
				{
					item.U_Status = revisions.U_Status.Value;
				}

				if (revisions.U_ValidFrom.HasValue)
				{
					item.U_ValidFrom = revisions.U_ValidFrom.Value;
				}

				if (revisions.U_ValidTo.HasValue)
				{
					item.U_ValidTo = revisions.U_ValidTo.Value;
				}

				if (revisions.U_Remarks != null)
				{
					item.U_Remarks = revisions.U_Remarks;
				}

				if (revisions.U_Default.HasValue)
				{
					item.U_Default = revisions.U_Default.Value;
				}

				if (revisions.U_IsCostingDefault.HasValue)
				{
					item.U_IsCostingDefault = revisions.U_IsCostingDefault.Value;
				}

				if (revisions.U_IsMrpDefault.HasValue)
				{
					item.U_IsMrpDefault = revisions.U_IsMrpDefault.Value;
				}

				if (revisions.U_MatPhantom.HasValue)
				{
					item.U_MatPhantom = revisions.U_MatPhantom.Value;
				}

				if (revisions.U_ILeadTime != null)
				{
					item.U_ILeadTime = revisions.U_ILeadTime;
				}

				if (revisions.U_ILeadTimeScope != null)
				{
					item.U_ILeadTimeScope = revisions.U_ILeadTimeScope;
				}

				if (revisions.U_ManagInvByWhs.HasValue)
				{
					item.U_ManagInvByWhs = revisions.U_ManagInvByWhs.Value;
				}

				// The stock and quantity values need an explicit conversion to the double the bean
				// takes.
				if (revisions.U_MinStock.HasValue)
				{
					item.U_MinStock = (double) revisions.U_MinStock.Value;
				}

				if (revisions.U_MaxStock.HasValue)
				{
					item.U_MaxStock = (double) revisions.U_MaxStock.Value;
				}

				if (revisions.U_ReqStock.HasValue)
				{
					item.U_ReqStock = (double) revisions.U_ReqStock.Value;
				}

				if (revisions.U_PlanningMethod != null)
				{
					item.U_PlanningMethod = revisions.U_PlanningMethod;
				}

				if (revisions.U_ProcurementMethod != null)
				{
					item.U_ProcurementMethod = revisions.U_ProcurementMethod;
				}

				if (revisions.U_ComponentWH != null)
				{
					item.U_ComponentWH = revisions.U_ComponentWH;
				}

				if (revisions.U_OrderInterval.HasValue)
				{
					item.U_OrderInterval = revisions.U_OrderInterval.Value;
				}

				if (revisions.U_OrderMultiple.HasValue)
				{
					item.U_OrderMultiple = (double) revisions.U_OrderMultiple.Value;
				}

				if (revisions.U_LeadTime.HasValue)
				{
					item.U_LeadTime = revisions.U_LeadTime.Value;
				}

				if (revisions.U_ToleranceDays.HasValue)
				{
					item.U_ToleranceDays = revisions.U_ToleranceDays.Value;
				}

				if (revisions.U_MinOrderQty.HasValue)
				{
					item.U_MinOrderQty = (double) revisions.U_MinOrderQty.Value;
				}

				if (revisions.U_MaxOrderQty.HasValue)
				{
					item.U_MaxOrderQty = (double) revisions.U_MaxOrderQty.Value;
				}

				if (revisions.U_ForcePrimaryDemand.HasValue)
				{
					item.U_ForcePrimaryDemand = revisions.U_ForcePrimaryDemand.Value;
				}

				if (revisions.U_UseItmPerPurchUnit.HasValue)
				{
					item.U_UseItmPerPurchUnit = revisions.U_UseItmPerPurchUnit.Value;
				}

				if (revisions.U_InternalLeadTimeTransfer.HasValue)
				{
					item.U_InternalLeadTimeTransfer = revisions.U_InternalLeadTimeTransfer.Value;
				}

				if (revisions.U_PlanerI.HasValue)
				{
					item.U_PlanerI = revisions.U_PlanerI.Value;
				}

				if (revisions.U_PlanerII.HasValue)
				{
					item.U_PlanerII = revisions.U_PlanerII.Value;
				}

				// Runs after the typed fields, on the same bean, whether it came from the master
				// list or is the UDO's current row.
				this.UDFsToUdo(item, revisions);
			});
			// Attachments follow the same append-or-match steps, using index 1 of
			// itemsMasterBeans.
			var attachmentsMasterBean = itemsMasterBeans[1].GetList<IItemDetailsAttachments>();
			model.Attachments.ForEach(attachments =>
			{
				IItemDetailsAttachments item = null;
				if (attachments.U_LineNum == 0)
				{
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					if (udo.Attachments.IsRowFilled())
					{
						udo.Attachments.Add();
						udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					}

					item = udo.Attachments;
				}
				else
				{
					item = attachmentsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == attachments.U_LineNum) as IItemDetailsAttachments;
				}

				// An attachment line number missing from the master list throws, with the
				// attachments interface named in the key.
				if (item == null)
				{
					throw new NotFoundException($"{typeof(IItemDetailsAttachments).FullName}.{nameof(IItemDetailsAttachments.U_LineNum)}", $"{attachments.U_LineNum}");
				}

				if (attachments.U_FullPath != null)
				{
					item.U_FullPath = attachments.U_FullPath;
				}

				if (attachments.U_AttPath != null)
				{
					item.U_AttPath = attachments.U_AttPath;
				}

				if (attachments.U_AttFileName != null)
				{
					item.U_AttFileName = attachments.U_AttFileName;
				}

				// The date is copied only when the model row carries one.
				if (attachments.U_AttDate.HasValue)
				{
					item.U_AttDate = attachments.U_AttDate.Value;
				}

				this.UDFsToUdo(item, attachments);
			});
			// Classifications use index 2, with the same zero-line append and line-number lookup.
			var classificationsMasterBean = itemsMasterBeans[2].GetList<IItemDetailsClassifications>();
			model.Classifications.ForEach(classifications =>
			{
				IItemDetailsClassifications item = null;
				if (classifications.U_LineNum == 0)
				{
					udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
					if (udo.Classifications.IsRowFilled())
					{
						udo.Classifications.Add();
						udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
					}

					item = udo.Classifications;
				}
				else
				{
					item = classificationsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == classifications.U_LineNum) as IItemDetailsClassifications;
				}

				if (item == null)
				{
					throw new NotFoundException($"{typeof(IItemDetailsClassifications).FullName}.{nameof(IItemDetailsClassifications.U_LineNum)}", $"{classifications.U_LineNum}");
				}

				if (classifications.U_ClsCode != null)
				{
					item.U_ClsCode = classifications.U_ClsCode;
				}

				if (classifications.U_FromDate.HasValue)
				{
					item.U_FromDate = classifications.U_FromDate.Value;
				}

				if (classifications.U_ToDate.HasValue)
				{
					item.U_ToDate = classifications.U_ToDate.Value;
				}

				if (classifications.U_AddDate.HasValue)
				{
					item.U_AddDate = classifications.U_AddDate.Value;
				}

				if (classifications.U_UpdateDate.HasValue)
				{
					item.U_UpdateDate = classifications.U_UpdateDate.Value;
				}

				// Each per-document flag below is written only when set in the model row, so an
				// unset flag keeps the bean's value.
				if (classifications.U_ProdOrders.HasValue)
				{
					item.U_ProdOrders = classifications.U_ProdOrders.Value;
				}

				if (classifications.U_ShipDoc.HasValue)
				{
					item.U_ShipDoc = classifications.U_ShipDoc.Value;
				}

				if (classifications.U_PickLists.HasValue)
				{
					item.U_PickLists = classifications.U_PickLists.Value;
				}

				if (classifications.U_MSDS.HasValue)
				{
					item.U_MSDS = classifications.U_MSDS.Value;
				}

				if (classifications.U_PurOrders.HasValue)
				{
					item.U_PurOrders = classifications.U_PurOrders.Value;
				}

				if (classifications.U_Returns.HasValue)
				{
					item.U_Returns = classifications.U_Returns.Value;
				}

				if (classifications.U_Other.HasValue)
				{
					item.U_Other = classifications.U_Other.Value;
				}

				this.UDFsToUdo(item, classifications);
			});
			// Properties use index 3.
			var propertiesMasterBean = itemsMasterBeans[3].GetList<IItemDetailsProperties>();
			model.Properties.ForEach(properties =>
			{
				IItemDetailsProperties item = null;
				if (properties.U_LineNum == 0)
				{
					udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
					if (udo.Properties.IsRowFilled())
					{
						udo.Properties.Add();
						udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
					}

					item = udo.Properties;
				}
				else
				{
					item = propertiesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == properties.U_LineNum) as IItemDetailsProperties;
				}

				if (item == null)
				{
					throw new NotFoundException($"{typeof(IItemDetailsProperties).FullName}.{nameof(IItemDetailsProperties.U_LineNum)}", $"{properties.U_LineNum}");
				}

				if (properties.U_PrpCode != null)
				{
					item.U_PrpCode = properties.U_PrpCode;
				}

				if (properties.U_Expression.HasValue)
				{
					item.U_Expression = properties.U_Expression.Value;
				}

				// The range bounds need an explicit conversion to double. Each bound is written
				// independently, so a row may update just one end.
				if (properties.U_RangeValueFrom.HasValue)
				{
					item.U_RangeValueFrom = (double) properties.U_RangeValueFrom.Value;
				}

				if (properties.U_RangeValueTo.HasValue)
				{
					item.U_RangeValueTo = (double) properties.U_RangeValueTo.Value;
				}

				if (properties.U_WordCode != null)
				{
					item.U_WordCode = properties.U_WordCode;
				}

				if (properties.U_Remarks != null)
				{
					item.U_Remarks = properties.U_Remarks;
				}

				this.UDFsToUdo(item, properties);
			});
			// Groups use index 4.
			var groupsMasterBean = itemsMasterBeans[4].GetList<IItemDetailsGroups>();
			model.Groups.ForEach(groups =>
			{
				IItemDetailsGroups item = null;
				if (groups.U_LineNum == 0)
				{
					udo.Groups.SetCurrentLine(udo.Groups.Count - 1);
					if (udo.Groups.IsRowFilled())
					{
						udo.Groups.Add();
						udo.Groups.SetCurrentLine(udo.Groups.Count - 1);
					}

					item = udo.Groups;
				}
				else
				{
					item = groupsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == groups.U_LineNum) as IItemDetailsGroups;
				}

				if (item == null)
				{
					throw new NotFoundException($"{typeof(IItemDetailsGroups).FullName}.{nameof(IItemDetailsGroups.U_LineNum)}", $"{groups.U_LineNum}");
				}

				if (groups.U_GrpCode != null)
				{
					item.U_GrpCode = groups.U_GrpCode;
				}

				if (groups.U_FromDate.HasValue)
				{
					item.U_FromDate = groups.U_FromDate.Value;
				}

				if (groups.U_ToDate.HasValue)
				{
					item.U_ToDate = groups.U_ToDate.Value;
				}

				if (groups.U_AddDate.HasValue)
				{
					item.U_AddDate = groups.U_AddDate.Value;
				}

				if (groups.U_UpdateDate.HasValue)
				{
					item.U_UpdateDate = groups.U_UpdateDate.Value;
				}

				// These per-document fields are tested against null rather than HasValue, but they
				// follow the same skip-if-absent rule.
				if (groups.U_ProdOrders != null)
				{
					item.U_ProdOrders = groups.U_ProdOrders;
				}

				if (groups.U_ShipDoc != null)
				{
					item.U_ShipDoc = groups.U_ShipDoc;
				}

				if (groups.U_PickLists != null)
				{
					item.U_PickLists = groups.U_PickLists;
				}

				if (groups.U_MSDS != null)
				{
					item.U_MSDS = groups.U_MSDS;
				}

				if (groups.U_PurOrders != null)
				{
					item.U_PurOrders = groups.U_PurOrders;
				}

				if (groups.U_Returns != null)
				{
					item.U_Returns = groups.U_Returns;
				}

				if (groups.U_Other != null)
				{
					item.U_Other = groups.U_Other;
				}

				this.UDFsToUdo(item, groups);
			});
			// Phrases use index 5, the last collection this method processes.
			var phrasesMasterBean = itemsMasterBeans[5].GetList<IItemDetailsPhrases>();
			model.Phrases.ForEach(phrases =>
			{
				IItemDetailsPhrases item = null;
				if (phrases.U_LineNum == 0)
				{
					udo.Phrases.SetCurrentLine(udo.Phrases.Count - 1);
					if (udo.Phrases.IsRowFilled())
					{
						udo.Phrases.Add();
						udo.Phrases.SetCurrentLine(udo.Phrases.Count - 1);
					}

					item = udo.Phrases;
				}
				else
				{
					item = phrasesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == phrases.U_LineNum) as IItemDetailsPhrases;
				}

				if (item == null)
				{
					throw new NotFoundException($"{typeof(IItemDetailsPhrases).FullName}.{nameof(IItemDetailsPhrases.U_LineNum)}", $"{phrases.U_LineNum}");
				}

				if (phrases.U_PhCode != null)
				{
					item.U_PhCode = phrases.U_PhCode;
				}

				if (phrases.U_FromDate.HasValue)
				{
					item.U_FromDate = phrases.U_FromDate.Value;
				}

				if (phrases.U_ToDate.HasValue)
				{
					item.U_ToDate = phrases.U_ToDate.Value;
				}

				if (phrases.U_AddDate.HasValue)
				{
					item.U_AddDate = phrases.U_AddDate.Value;
				}

				if (phrases.U_UpdateDate.HasValue)
				{
					item.U_UpdateDate = phrases.U_UpdateDate.Value;
				}

				if (phrases.U_ProdOrders != null)
				{
					item.U_ProdOrders = phrases.U_ProdOrders;
				}

				if (phrases.U_ShipDoc != null)
				{
					item.U_ShipDoc = phrases.U_ShipDoc;
				}

				if (phrases.U_PickLists != null)
				{
					item.U_PickLists = phrases.U_PickLists;
				}

				if (phrases.U_MSDS != null)
				{
					item.U_MSDS = phrases.U_MSDS;
				}

				if (phrases.U_PurOrders != null)
				{
					item.U_PurOrders = phrases.U_PurOrders;
				}

				if (phrases.U_Returns != null)
				{
					item.U_Returns = phrases.U_Returns;
				}

				if (phrases.U_Other != null)
				{
					item.U_Other = phrases.U_Other;
				}

				this.UDFsToUdo(item, phrases);
			});

			// Returns the udo argument itself. Its rows and the master beans have been changed in
			// place, and nothing here saves them.
			return udo;
		}

		/// <summary>
		/// Builds one flat list of UDO child beans, selected by comparing each collection's rows
		/// with the model's line numbers. The udo is only read and the model is not changed. The
		/// itemsMasterBeans list needs at least seven entries, or the indexer throws.
		/// </summary>
		public override List<IUDOChildBean> ProcessManyWithItemsModel(Models.Models.ItemDetails.ItemDetails model, IItemDetails udo,
			List<List<IUDOChildBean>> itemsMasterBeans, IUDOSerializer udfSerializerValue)
		{
			var revisionsMasterBean = itemsMasterBeans[0];
			var attachmentsMasterBean = itemsMasterBeans[1];
			var classificationsMasterBean = itemsMasterBeans[2];
			var propertiesMasterBean = itemsMasterBeans[3];
			var groupsMasterBean = itemsMasterBeans[4];
			var phrasesMasterBean = itemsMasterBeans[5];
			var textsMasterBean = itemsMasterBeans[6];
			// Beans from all seven collections go into this single list, in the order revisions,
			// attachments, classifications, properties, groups, phrases, texts. Their type is the
			// only sign of which collection each came from.
			var itemsBeans = new List<IUDOChildBean>();

			// The typed foreach casts each element to the revisions interface, so an element of
			// another type throws InvalidCastException.
			foreach (IItemDetailsRevisions childBean in udo.Revisions)
			{
				// A revision row whose line number appears anywhere in the model is skipped,
				// whether or not it is filled.
				if (model.Revisions.Any(revisions => childBean.U_LineNum == revisions.U_LineNum))
				{
					continue;
				}

				// An unmatched revision row is returned only if it is filled. For example, with
				// model lines {1, 2} and UDO rows 1, 2 and 3 filled plus a blank trailing row
				// numbered 0, only row 3 is returned.
				if (!((IAdvancedUDOChildBean) childBean).IsRowFilled())
				{
					continue;
				}

				itemsBeans.Add(childBean);
			}

			foreach (IItemDetailsAttachments childBean in udo.Attachments)
			{
				// In this and the remaining collections, a row is skipped only when both
				// conditions hold. A row is therefore returned when its number is absent from the
				// model, or when it is matched but not filled. For example, with model line {1}
				// and UDO rows 1 and 2 filled plus a blank row 0, rows 2 and 0 are returned.
				if (model.Attachments.Any(attachments => childBean.U_LineNum == attachments.U_LineNum) &&
					((IAdvancedUDOChildBean) childBean).IsRowFilled())
				{
					continue;
				}

				itemsBeans.Add(childBean);
			}

			foreach (IItemDetailsClassifications childBean in udo.Classifications)
			{
				if (model.Classifications.Any(classifications => childBean.U_LineNum == classifications.U_LineNum) &&
					((IAdvancedUDOChildBean) childBean).IsRowFilled())
				{
					continue;
				}

				itemsBeans.Add(childBean);
			}

			foreach (IItemDetailsProperties childBean in udo.Properties)
			{
				if (model.Properties.Any(properties => childBean.U_LineNum == properties.U_LineNum) &&
					((IAdvancedUDOChildBean) childBean).IsRowFilled())
				{
					continue;
				}

				itemsBeans.Add(childBean);
			}

			foreach (IItemDetailsGroups childBean in udo.Groups)
			{
				if (model.Groups.Any(groups => childBean.U_LineNum == groups.U_LineNum) &&
					((IAdvancedUDOChildBean) childBean).IsRowFilled())
				{
					continue;
				}

				itemsBeans.Add(childBean);
			}

			foreach (IItemDetailsPhrases childBean in udo.Phrases)
			{
				if (model.Phrases.Any(phrases => childBean.U_LineNum == phrases.U_LineNum) &&
					((IAdvancedUDOChildBean) childBean).IsRowFilled())
				{
					continue;
				}

				itemsBeans.Add(childBean);
			}

			// Texts are read from udo.Texts and matched against model.Texts with the same
			// both-conditions rule as attachments.
			foreach (IItemDetailsTexts childBean in udo.Texts)
			{
				if (model.Texts.Any(texts => childBean.U_LineNum == texts.U_LineNum) &&
					((IAdvancedUDOChildBean) childBean).IsRowFilled())
				{
					continue;
				}

				itemsBeans.Add(childBean);
			}

			// Each UDO row scans the whole model list with Any, so the cost grows with the number
			// of UDO rows times the number of model rows.
			return itemsBeans;
		}

		/// <summary>
		/// Replaces the model's revisions, attachments, classifications, properties, groups and
		/// phrases with fresh rows read from the UDO child beans. It then returns the udo argument,
		/// so the result is seen through the model object the caller passed.
		/// </summary>
		public override IUDOBean ProcessManyWithUdoModel(Models.Models.ItemDetails.ItemDetails model, IItemDetails udo, List<IUDOBean> udoChildBeans,
			IUDOSerializer udfSerializerValue)
		{
			// The list is positional, using the same collection order. Fewer than seven entries
			// throws ArgumentOutOfRangeException at these indexer reads, before any model list is
			// cleared.
			var revisionsUdoChildBean = udoChildBeans[0];
			var attachmentsUdoChildBean = udoChildBeans[1];
			var classificationsUdoChildBean = udoChildBeans[2];
			var propertiesUdoChildBean = udoChildBeans[3];
			var groupsUdoChildBean = udoChildBeans[4];
			var phrasesUdoChildBean = udoChildBeans[5];
			var textsUdoChildBean = udoChildBeans[6];
			// Each model list is cleared right before its own loop, so prior model rows, including
			// ones with no UDO counterpart, are dropped. If a later read fails, earlier lists are
			// already rebuilt and the current one is only partly filled.
			model.Revisions.Clear();

			for (var i = 0; i < revisionsUdoChildBean.Count; i++)
			{
				// Rows are read by position from 0 to Count-1, not through the current-line cursor
				// the UDO-writing method moves.
				var item = revisionsUdoChildBean.GetByIndex<IItemDetailsRevisions>(i);
				var revisions = new Models.Models.ItemDetails.ItemDetailsRevisions();
				// Every field is copied unconditionally, unlike the UDO direction, so whatever the
				// bean holds, including empty or default values, becomes the new model row's
				// value.
				revisions.U_LineNum = item.U_LineNum;
				revisions.U_Code = item.U_Code;
				revisions.U_ParentItemCode = item.U_ParentItemCode;
				revisions.U_Description = item.U_Description;
				revisions.U_Status = item.U_Status;
				revisions.U_ValidFrom = item.U_ValidFrom;
				revisions.U_ValidTo = item.U_ValidTo;
				revisions.U_Remarks = item.U_Remarks;
				revisions.U_Default = item.U_Default;
				revisions.U_IsCostingDefault = item.U_IsCostingDefault;
				revisions.U_IsMrpDefault = item.U_IsMrpDefault;
				revisions.U_MatPhantom = item.U_MatPhantom;
				revisions.U_ILeadTime = item.U_ILeadTime;
				revisions.U_ILeadTimeScope = item.U_ILeadTimeScope;
				revisions.U_ManagInvByWhs = item.U_ManagInvByWhs;
				// The numeric bean values pass through explicit double conversions into the model
				// row.
				revisions.U_MinStock = (double) item.U_MinStock;
				revisions.U_MaxStock = (double) item.U_MaxStock;
				revisions.U_ReqStock = (double) item.U_ReqStock;
				revisions.U_PlanningMethod = item.U_PlanningMethod;
				revisions.U_ProcurementMethod = item.U_ProcurementMethod;
				revisions.U_ComponentWH = item.U_ComponentWH;
				revisions.U_OrderInterval = item.U_OrderInterval;
				revisions.U_OrderMultiple = (double) item.U_OrderMultiple;
				revisions.U_LeadTime = item.U_LeadTime;
				revisions.U_ToleranceDays = item.U_ToleranceDays;
				revisions.U_MinOrderQty = (double) item.U_MinOrderQty;
				revisions.U_MaxOrderQty = (double) item.U_MaxOrderQty;
				revisions.U_ForcePrimaryDemand = item.U_ForcePrimaryDemand;
				revisions.U_UseItmPerPurchUnit = item.U_UseItmPerPurchUnit;
				revisions.U_InternalLeadTimeTransfer = (double) item.U_InternalLeadTimeTransfer;
				revisions.U_PlanerI = (double) item.U_PlanerI;
				revisions.U_PlanerII = (double) item.U_PlanerII;
				// Runs after the typed fields and before the row joins the model list.
				this.UDFsToModel(revisions, item);
				model.Revisions.Add(revisions);
			}

			// Attachments are rebuilt the same way from index 1.
			model.Attachments.Clear();

			for (var i = 0; i < attachmentsUdoChildBean.Count; i++)
			{
				var item = attachmentsUdoChildBean.GetByIndex<IItemDetailsAttachments>(i);
				var attachments = new Models.Models.ItemDetails.ItemDetailsAttachments();
				attachments.U_LineNum = item.U_LineNum;
				attachments.U_FullPath = item.U_FullPath;
				attachments.U_AttPath = item.U_AttPath;
				attachments.U_AttFileName = item.U_AttFileName;
				attachments.U_AttDate = item.U_AttDate;
				this.UDFsToModel(attachments, item);
				model.Attachments.Add(attachments);
			}

			// Classifications are rebuilt from index 2, copying every date and flag.
			model.Classifications.Clear();

			for (var i = 0; i < classificationsUdoChildBean.Count; i++)
			{
				var item = classificationsUdoChildBean.GetByIndex<IItemDetailsClassifications>(i);
				var classifications = new Models.Models.ItemDetails.ItemDetailsClassifications();
				classifications.U_LineNum = item.U_LineNum;
				classifications.U_ClsCode = item.U_ClsCode;
				classifications.U_FromDate = item.U_FromDate;
				classifications.U_ToDate = item.U_ToDate;
				classifications.U_AddDate = item.U_AddDate;
				classifications.U_UpdateDate = item.U_UpdateDate;
				classifications.U_ProdOrders = item.U_ProdOrders;
				classifications.U_ShipDoc = item.U_ShipDoc;
				classifications.U_PickLists = item.U_PickLists;
				classifications.U_MSDS = item.U_MSDS;
				classifications.U_PurOrders = item.U_PurOrders;
				classifications.U_Returns = item.U_Returns;
				classifications.U_Other = item.U_Other;
				this.UDFsToModel(classifications, item);
				model.Classifications.Add(classifications);
			}

			// Properties are rebuilt from index 3, with the range bounds converted to double.
			model.Properties.Clear();

			for (var i = 0; i < propertiesUdoChildBean.Count; i++)
			{
				var item = propertiesUdoChildBean.GetByIndex<IItemDetailsProperties>(i);
				var properties = new Models.Models.ItemDetails.ItemDetailsProperties();
				properties.U_LineNum = item.U_LineNum;
				properties.U_PrpCode = item.U_PrpCode;
				properties.U_Expression = item.U_Expression;
				properties.U_RangeValueFrom = (double) item.U_RangeValueFrom;
				properties.U_RangeValueTo = (double) item.U_RangeValueTo;
				properties.U_WordCode = item.U_WordCode;
				properties.U_Remarks = item.U_Remarks;
				this.UDFsToModel(properties, item);
				model.Properties.Add(properties);
			}

			// Groups are rebuilt from index 4.
			model.Groups.Clear();

			for (var i = 0; i < groupsUdoChildBean.Count; i++)
			{
				var item = groupsUdoChildBean.GetByIndex<IItemDetailsGroups>(i);
				var groups = new Models.Models.ItemDetails.ItemDetailsGroups();
				groups.U_LineNum = item.U_LineNum;
				groups.U_GrpCode = item.U_GrpCode;
				groups.U_FromDate = item.U_FromDate;
				groups.U_ToDate = item.U_ToDate;
				groups.U_AddDate = item.U_AddDate;
				groups.U_UpdateDate = item.U_UpdateDate;
				groups.U_ProdOrders = item.U_ProdOrders;
				groups.U_ShipDoc = item.U_ShipDoc;
				groups.U_PickLists = item.U_PickLists;
				groups.U_MSDS = item.U_MSDS;
				groups.U_PurOrders = item.U_PurOrders;
				groups.U_Returns = item.U_Returns;
				groups.U_Other = item.U_Other;
				this.UDFsToModel(groups, item);
				model.Groups.Add(groups);
			}

			// Phrases are rebuilt from index 5.
			model.Phrases.Clear();

			for (var i = 0; i < phrasesUdoChildBean.Count; i++)
			{
				var item = phrasesUdoChildBean.GetByIndex<IItemDetailsPhrases>(i);
				var phrases = new Models.Models.ItemDetails.ItemDetailsPhrases();
				phrases.U_LineNum = item.U_LineNum;
				phrases.U_PhCode = item.U_PhCode;
				phrases.U_FromDate = item.U_FromDate;
				phrases.U_ToDate = item.U_ToDate;
				phrases.U_AddDate = item.U_AddDate;
				phrases.U_UpdateDate = item.U_UpdateDate;
				phrases.U_ProdOrders = item.U_ProdOrders;
				phrases.U_ShipDoc = item.U_ShipDoc;
				phrases.U_PickLists = item.U_PickLists;
				phrases.U_MSDS = item.U_MSDS;
				phrases.U_PurOrders = item.U_PurOrders;
				phrases.U_Returns = item.U_Returns;
				phrases.U_Other = item.U_Other;
				this.UDFsToModel(phrases, item);
				model.Phrases.Add(phrases);
			}

			// Returns the udo unchanged; only the model's lists were replaced.
			return udo;
		}
	}
}
