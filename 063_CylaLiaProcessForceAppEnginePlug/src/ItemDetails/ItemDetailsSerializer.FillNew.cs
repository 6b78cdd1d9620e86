/*
 * Copies an item-details model onto a ProcessForce UDO bean: first the header fields, then the
 * rows of nine child tables, one table after another. Apart from the item code, a field is written
 * only when the model supplies it: a reference that is not null, or a nullable whose HasValue is
 * true. A field that is left out keeps whatever the bean already holds. For each child table, a
 * null model list is replaced by an empty list on the model itself. When WithDefauls is false the
 * bean's existing rows are deleted first, and then each model row is written into the bean's last
 * line or into a newly added one. UDFsToUdo is called with true after the fixed fields of the
 * header and of every row, and the bean that was passed in is returned.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
	public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetails, CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails>
	{
        /// <summary>
        /// Changes both arguments: the udo receives the model's values, and the model gets an empty
        /// list in place of any null child list. The return value is the same udo reference, so
        /// callers may use either. WithDefauls is read through a (bool) cast before each of the
        /// nine tables, and it decides whether the rows the bean already holds are kept.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails FillNew(CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetails model)
		{
			// The item code is the only header field copied without a presence check, so whatever
			// the model holds replaces the bean's value unconditionally.
			udo.U_ItemCode = model.U_ItemCode;
			// From here to the UDF call, every header field follows one rule: it is copied only if
			// present. A skipped field is not cleared, so the bean's earlier value for it
			// survives. For example, a model that sets only U_Remarks changes the item code and
			// the remarks, and nothing else in the header.
			if (model.U_Remarks != null)
			{
				udo.U_Remarks = model.U_Remarks;
			}
			if (model.U_BtchTmpl != null)
			{
				udo.U_BtchTmpl = model.U_BtchTmpl;
			}
			if (model.U_SrlTmpl != null)
			{
				udo.U_SrlTmpl = model.U_SrlTmpl;
			}
			// The explicit cast unwraps the nullable and converts it to the API enum; it would
			// throw on null, which the HasValue guard rules out. The other YesNoType fields below
			// work the same way.
			if (model.U_AcptLowerQty.HasValue)
			{
				udo.U_AcptLowerQty = (Enums.YesNoType)model.U_AcptLowerQty;
			}
			if (model.U_InspDays.HasValue)
			{
				// The cast takes the nullable's value for the bean's int field, and the HasValue
				// guard ensures a value exists. U_ExpWarn and U_ConsWarn below use the same
				// pattern.
				udo.U_InspDays = (int)(int)model.U_InspDays;
			}
			if (model.U_ExpWarn.HasValue)
			{
				udo.U_ExpWarn = (int)(int)model.U_ExpWarn;
			}
			if (model.U_ConsWarn.HasValue)
			{
				udo.U_ConsWarn = (int)(int)model.U_ConsWarn;
			}
			// Expiry and Consume are written independently of their warning counts above, so a
			// model may set a warning count without setting the matching flag, or the other way
			// round.
			if (model.U_Expiry.HasValue)
			{
				udo.U_Expiry = (Enums.YesNoType)model.U_Expiry;
			}
			if (model.U_Consume.HasValue)
			{
				udo.U_Consume = (Enums.YesNoType)model.U_Consume;
			}
			if (model.U_ShelfTime != null)
			{
				udo.U_ShelfTime = model.U_ShelfTime;
			}
			if (model.U_Inherit.HasValue)
			{
				udo.U_Inherit = (Enums.YesNoType)model.U_Inherit;
			}
			if (model.U_InheritSerial.HasValue)
			{
				udo.U_InheritSerial = (Enums.YesNoType)model.U_InheritSerial;
			}
			if (model.U_InheritBatch.HasValue)
			{
				udo.U_InheritBatch = (Enums.YesNoType)model.U_InheritBatch;
			}
			// The (double) cast unwraps the nullable for the bean's numeric field and would throw
			// on null without the HasValue guard; U_Yield at the end of the header uses the same
			// pattern.
			if (model.U_BatchSize.HasValue)
			{
                udo.U_BatchSize = (double)model.U_BatchSize;
			}
			// BatchQueue converts to its own enum type, BatchQueueType, rather than YesNoType, so
			// its values are read through that enum's members.
			if (model.U_BatchQueue.HasValue)
			{
				udo.U_BatchQueue = (Enums.BatchQueueType)model.U_BatchQueue;
			}
			if (model.U_InheritQueue.HasValue)
			{
				udo.U_InheritQueue = (Enums.YesNoType)model.U_InheritQueue;
			}
			if (model.U_InheritStatus.HasValue)
			{
				udo.U_InheritStatus = (Enums.YesNoType)model.U_InheritStatus;
			}
			// The SAP and PF batch status defaults, and the QC status defaults after them, are
			// four separately guarded fields: setting one never changes another, and each converts
			// to its own status enum.
			if (model.U_SapDfBS.HasValue)
			{
				udo.U_SapDfBS = (Enums.BatchStatus)model.U_SapDfBS;
			}
			if (model.U_PFDfBS.HasValue)
			{
				udo.U_PFDfBS = (Enums.BatchStatus)model.U_PFDfBS;
			}
			if (model.U_SapDfQCS.HasValue)
			{
				udo.U_SapDfQCS = (Enums.QCStatus)model.U_SapDfQCS;
			}
			if (model.U_PFDfQCS.HasValue)
			{
				udo.U_PFDfQCS = (Enums.QCStatus)model.U_PFDfQCS;
			}
			if (model.U_ExpTmpl != null)
			{
				udo.U_ExpTmpl = model.U_ExpTmpl;
			}
			// The expiry template, a reference field, and the expiry evaluation type, a converted
			// enum, are checked separately, so either can arrive without the other.
			if (model.U_ExpTyp.HasValue)
			{
				udo.U_ExpTyp = (Enums.ExpiryDateEvaluation)model.U_ExpTyp;
			}
			if (model.U_DftOrigin != null)
			{
				udo.U_DftOrigin = model.U_DftOrigin;
			}
			if (model.U_InheritFromItmGrp.HasValue)
			{
				udo.U_InheritFromItmGrp = (Enums.YesNoType)model.U_InheritFromItmGrp;
			}
			if (model.U_BatchCreate.HasValue)
			{
				udo.U_BatchCreate = (Enums.YesNoType)model.U_BatchCreate;
			}
			// GenBatchPoint converts to GeneratingBatchStatus and is guarded on its own. It is set
			// whether or not BatchCreate was supplied just above.
			if (model.U_GenBatchPoint.HasValue)
			{
				udo.U_GenBatchPoint = (Enums.GeneratingBatchStatus)model.U_GenBatchPoint;
			}
			if (model.U_InhCstTpFromItmGrp.HasValue)
			{
				udo.U_InhCstTpFromItmGrp = (Enums.YesNoType)model.U_InhCstTpFromItmGrp;
			}
			if (model.U_DfltCostType != null)
			{
				udo.U_DfltCostType = model.U_DfltCostType;
			}
			if (model.U_DfltCostPriceList != null)
			{
				udo.U_DfltCostPriceList = model.U_DfltCostPriceList;
			}
			if (model.U_DfltPrMod != null)
			{
				udo.U_DfltPrMod = model.U_DfltPrMod;
			}
			if (model.U_IgnoreYield.HasValue)
			{
				udo.U_IgnoreYield = (Enums.YesNoType)model.U_IgnoreYield;
			}
			if (model.U_Yield.HasValue)
			{
                udo.U_Yield = (double)model.U_Yield;
			}
			// Runs only after every fixed header field has been handled, and it runs even when
			// none of them was copied. Every child row below ends with the same call, passing
			// true.
			UDFsToUdo(udo, model, true);
			// A null list is replaced on the model itself, so after this call the caller's model
			// has a non-null Revisions. An empty list skips the ForEach below, but the deletion
			// step still runs, so an empty model list with WithDefauls false leaves the table with
			// no rows from before.
			if (model.Revisions == null)
			{
				model.Revisions = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsRevisions>();
			}
			// The positions to delete are read from each bean in the master bean's Childs list,
			// through its CurrentPosition, and not from the Revisions row count.
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Revisions).IMasterBean.Childs;
			// When WithDefauls is false, the rows the bean already holds are removed before any
			// model row is written. When it is true they stay, and the filled-line check below
			// places model rows after them.
			if (!(bool)model.WithDefauls)
			{
				// Copying the query into a new list runs it to the end before DelRowAtPos changes
				// the bean. Sorting the positions highest first means that if a deletion shifts
				// later rows down, no position still waiting is affected. For example, positions
				// 0, 1 and 2 are deleted as 2, then 1, then 0.
				foreach (int num in new System.Collections.Generic.List<int>(from i in bs
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Revisions).DelRowAtPos(num);
				}
			}
			model.Revisions.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsRevisions revisions)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Revisions).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Revisions).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Revisions).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Revisions).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Revisions).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Revisions).Count - 1);
				}
				// Row fields follow the header's presence rule: a value the model row leaves null
				// is not written, so that field keeps whatever the new or reused line already
				// holds.
				if (revisions.U_Code != null)
				{
					udo.Revisions.U_Code = revisions.U_Code;
				}
				if (revisions.U_ParentItemCode != null)
				{
					udo.Revisions.U_ParentItemCode = revisions.U_ParentItemCode;
				}
				if (revisions.U_Description != null)
				{
					udo.Revisions.U_Description = revisions.U_Description;
				}
				if (revisions.U_Status.HasValue)
				{
					udo.Revisions.U_Status = (Enums.RevisionStatusType)revisions.U_Status;
				}
				// ValidFrom and ValidTo are copied as given, with no check that the start is
				// before the end or that either exists.
				if (revisions.U_ValidFrom.HasValue)
				{
					udo.Revisions.U_ValidFrom = (System.DateTime)revisions.U_ValidFrom;
				}
				if (revisions.U_ValidTo.HasValue)
				{
					udo.Revisions.U_ValidTo = (System.DateTime)revisions.U_ValidTo;
				}
				if (revisions.U_Remarks != null)
				{
					udo.Revisions.U_Remarks = revisions.U_Remarks;
				}
				// The default, costing-default and MRP-default flags are written per row as given.
				// No check here keeps two rows in the model list from both being marked as
				// default.
				if (revisions.U_Default.HasValue)
				{
					udo.Revisions.U_Default = (Enums.YesNoType)revisions.U_Default;
				}
				if (revisions.U_IsCostingDefault.HasValue)
				{
					udo.Revisions.U_IsCostingDefault = (Enums.YesNoType)revisions.U_IsCostingDefault;
				}
				if (revisions.U_IsMrpDefault.HasValue)
				{
					udo.Revisions.U_IsMrpDefault = (Enums.YesNoType)revisions.U_IsMrpDefault;
				}
				if (revisions.U_MatPhantom.HasValue)
				{
					udo.Revisions.U_MatPhantom = (Enums.YesNoType)revisions.U_MatPhantom;
				}
				if (revisions.U_ILeadTime != null)
				{
					udo.Revisions.U_ILeadTime = revisions.U_ILeadTime;
				}
				if (revisions.U_ILeadTimeScope != null)
				{
					udo.Revisions.U_ILeadTimeScope = revisions.U_ILeadTimeScope;
				}
				if (revisions.U_ManagInvByWhs.HasValue)
				{
					udo.Revisions.U_ManagInvByWhs = (Enums.YesNoType)revisions.U_ManagInvByWhs;
				}
				// The minimum, required and maximum stock values are written separately. No
				// ordering between them is checked, so a row may carry a minimum above its
				// maximum.
				if (revisions.U_MinStock.HasValue)
				{
                    udo.Revisions.U_MinStock = (double)revisions.U_MinStock;
				}
				if (revisions.U_MaxStock.HasValue)
				{
                    udo.Revisions.U_MaxStock = (double)revisions.U_MaxStock;
				}
				if (revisions.U_ReqStock.HasValue)
				{
                    udo.Revisions.U_ReqStock = (double)revisions.U_ReqStock;
				}
				if (revisions.U_PlanningMethod != null)
				{
					udo.Revisions.U_PlanningMethod = revisions.U_PlanningMethod;
				}
				if (revisions.U_ProcurementMethod != null)
				{
					udo.Revisions.U_ProcurementMethod = revisions.U_ProcurementMethod;
				}
				if (revisions.U_ComponentWH != null)
				{
					udo.Revisions.U_ComponentWH = revisions.U_ComponentWH;
				}
				// The order interval, lead time, tolerance days, transfer lead time and both
				// planner fields are unwrapped into int fields. Order multiple and the min and max
				// order quantities are unwrapped as double.
				if (revisions.U_OrderInterval.HasValue)
				{
					udo.Revisions.U_OrderInterval = (int)(int)revisions.U_OrderInterval;
				}
				if (revisions.U_OrderMultiple.HasValue)
				{
                    udo.Revisions.U_OrderMultiple = (double)revisions.U_OrderMultiple;
				}
				if (revisions.U_LeadTime.HasValue)
				{
					udo.Revisions.U_LeadTime = (int)(int)revisions.U_LeadTime;
				}
				if (revisions.U_ToleranceDays.HasValue)
				{
					udo.Revisions.U_ToleranceDays = (int)(int)revisions.U_ToleranceDays;
				}
				if (revisions.U_MinOrderQty.HasValue)
				{
                    udo.Revisions.U_MinOrderQty = (double)revisions.U_MinOrderQty;
				}
				if (revisions.U_MaxOrderQty.HasValue)
				{
                    udo.Revisions.U_MaxOrderQty = (double)revisions.U_MaxOrderQty;
				}
				if (revisions.U_ForcePrimaryDemand.HasValue)
				{
					udo.Revisions.U_ForcePrimaryDemand = (Enums.YesNoType)revisions.U_ForcePrimaryDemand;
				}
				if (revisions.U_UseItmPerPurchUnit.HasValue)
				{
					udo.Revisions.U_UseItmPerPurchUnit = (Enums.YesNoType)revisions.U_UseItmPerPurchUnit;
				}
				if (revisions.U_InternalLeadTimeTransfer.HasValue)
				{
					udo.Revisions.U_InternalLeadTimeTransfer = (int)(int)revisions.U_InternalLeadTimeTransfer;
				}
				if (revisions.U_PlanerI.HasValue)
				{
					udo.Revisions.U_PlanerI = (int)(int)revisions.U_PlanerI;
				}
				if (revisions.U_PlanerII.HasValue)
				{
					udo.Revisions.U_PlanerII = (int)(int)revisions.U_PlanerII;
				}
				// Passes the Revisions child together with the current model row, after that row's
				// fixed fields, so it works on the line selected at the top of this delegate.
				UDFsToUdo(udo.Revisions, revisions, true);
			});
			// Attachments repeat the Revisions sequence exactly: a null list is replaced, rows are
			// cleared when WithDefauls is false, and each model item is placed on a
			// filled-or-empty last line.
			if (model.Attachments == null)
			{
				model.Attachments = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsAttachments>();
			}
			// @as is a verbatim identifier, needed because as is a C# keyword. Like bs above, it
			// holds the beans whose positions are deleted from the Attachments table.
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> @as = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num2 in new System.Collections.Generic.List<int>(from i in @as
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Attachments).DelRowAtPos(num2);
				}
			}
			model.Attachments.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsAttachments attachments)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Attachments).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Attachments).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Attachments).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Attachments).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Attachments).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Attachments).Count - 1);
				}
				// The full path, folder path and file name are copied independently, and nothing
				// here checks that they agree. A row with all three null still takes up a line,
				// because the line is chosen before any field is read.
				if (attachments.U_FullPath != null)
				{
					udo.Attachments.U_FullPath = attachments.U_FullPath;
				}
				if (attachments.U_AttPath != null)
				{
					udo.Attachments.U_AttPath = attachments.U_AttPath;
				}
				if (attachments.U_AttFileName != null)
				{
					udo.Attachments.U_AttFileName = attachments.U_AttFileName;
				}
				// The date is unwrapped from the nullable model value. It is copied only when
				// present, and no default date is filled in here.
				if (attachments.U_AttDate.HasValue)
				{
					udo.Attachments.U_AttDate = (System.DateTime)attachments.U_AttDate;
				}
				UDFsToUdo(udo.Attachments, attachments, true);
			});
			// Classifications follow the same replace, clear and append steps, reading WithDefauls
			// again instead of reusing an earlier result.
			if (model.Classifications == null)
			{
				model.Classifications = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsClassifications>();
			}
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs2 = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Classifications).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num3 in new System.Collections.Generic.List<int>(from i in bs2
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Classifications).DelRowAtPos(num3);
				}
			}
			model.Classifications.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsClassifications classifications)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Classifications).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Classifications).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Classifications).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Classifications).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Classifications).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Classifications).Count - 1);
				}
				if (classifications.U_ClsCode != null)
				{
					udo.Classifications.U_ClsCode = classifications.U_ClsCode;
				}
				// FromDate, ToDate, AddDate and UpdateDate are four unrelated nullable copies. No
				// range or ordering check ties them together.
				if (classifications.U_FromDate.HasValue)
				{
					udo.Classifications.U_FromDate = (System.DateTime)classifications.U_FromDate;
				}
				if (classifications.U_ToDate.HasValue)
				{
					udo.Classifications.U_ToDate = (System.DateTime)classifications.U_ToDate;
				}
				if (classifications.U_AddDate.HasValue)
				{
					udo.Classifications.U_AddDate = (System.DateTime)classifications.U_AddDate;
				}
				if (classifications.U_UpdateDate.HasValue)
				{
					udo.Classifications.U_UpdateDate = (System.DateTime)classifications.U_UpdateDate;
				}
				// Classification document flags are nullable values converted to YesNoType. The
				// Groups, Phrases and Texts flags with the same names are instead null-checked
				// references, copied with no conversion.
				if (classifications.U_ProdOrders.HasValue)
				{
					udo.Classifications.U_ProdOrders = (Enums.YesNoType)classifications.U_ProdOrders;
				}
				if (classifications.U_ShipDoc.HasValue)
				{
					udo.Classifications.U_ShipDoc = (Enums.YesNoType)classifications.U_ShipDoc;
				}
				if (classifications.U_PickLists.HasValue)
				{
					udo.Classifications.U_PickLists = (Enums.YesNoType)classifications.U_PickLists;
				}
				if (classifications.U_MSDS.HasValue)
				{
					udo.Classifications.U_MSDS = (Enums.YesNoType)classifications.U_MSDS;
				}
				if (classifications.U_PurOrders.HasValue)
				{
					udo.Classifications.U_PurOrders = (Enums.YesNoType)classifications.U_PurOrders;
				}
				if (classifications.U_Returns.HasValue)
				{
					udo.Classifications.U_Returns = (Enums.YesNoType)classifications.U_Returns;
				}
				if (classifications.U_Other.HasValue)
				{
					udo.Classifications.U_Other = (Enums.YesNoType)classifications.U_Other;
				}
				UDFsToUdo(udo.Classifications, classifications, true);
			});
			// Properties use the same replace, clear and place steps as the tables before them.
			if (model.Properties == null)
			{
				model.Properties = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsProperties>();
			}
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs3 = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Properties).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num4 in new System.Collections.Generic.List<int>(from i in bs3
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Properties).DelRowAtPos(num4);
				}
			}
			model.Properties.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsProperties properties)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Properties).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Properties).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Properties).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Properties).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Properties).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Properties).Count - 1);
				}
				if (properties.U_PrpCode != null)
				{
					udo.Properties.U_PrpCode = properties.U_PrpCode;
				}
				// The expression type and the two range bounds are set separately. Nothing checks
				// that From is not above To, or that the bounds fit the chosen expression or the
				// word code.
				if (properties.U_Expression.HasValue)
				{
					udo.Properties.U_Expression = (Enums.PropertyExpressionType)properties.U_Expression;
				}
				if (properties.U_RangeValueFrom.HasValue)
				{
                    udo.Properties.U_RangeValueFrom = (double)properties.U_RangeValueFrom;
				}
				if (properties.U_RangeValueTo.HasValue)
				{
                    udo.Properties.U_RangeValueTo = (double)properties.U_RangeValueTo;
				}
				if (properties.U_WordCode != null)
				{
					udo.Properties.U_WordCode = properties.U_WordCode;
				}
				if (properties.U_Remarks != null)
				{
					udo.Properties.U_Remarks = properties.U_Remarks;
				}
				UDFsToUdo(udo.Properties, properties, true);
			});
			// Groups use the same steps. Their document flags differ in type from the
			// Classifications flags, as noted there.
			if (model.Groups == null)
			{
				model.Groups = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsGroups>();
			}
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs4 = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Groups).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num5 in new System.Collections.Generic.List<int>(from i in bs4
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Groups).DelRowAtPos(num5);
				}
			}
			model.Groups.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsGroups groups)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Groups).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Groups).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Groups).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Groups).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Groups).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Groups).Count - 1);
				}
				if (groups.U_GrpCode != null)
				{
					udo.Groups.U_GrpCode = groups.U_GrpCode;
				}
				if (groups.U_FromDate.HasValue)
				{
					udo.Groups.U_FromDate = (System.DateTime)groups.U_FromDate;
				}
				if (groups.U_ToDate.HasValue)
				{
					udo.Groups.U_ToDate = (System.DateTime)groups.U_ToDate;
				}
				if (groups.U_AddDate.HasValue)
				{
					udo.Groups.U_AddDate = (System.DateTime)groups.U_AddDate;
				}
				if (groups.U_UpdateDate.HasValue)
				{
					udo.Groups.U_UpdateDate = (System.DateTime)groups.U_UpdateDate;
				}
				// These seven flags are copied as plain references when not null, with no enum
				// conversion. The Phrases and Texts tables below handle their flags the same way.
				if (groups.U_ProdOrders != null)
				{
					udo.Groups.U_ProdOrders = groups.U_ProdOrders;
				}
				if (groups.U_ShipDoc != null)
				{
					udo.Groups.U_ShipDoc = groups.U_ShipDoc;
				}
				if (groups.U_PickLists != null)
				{
					udo.Groups.U_PickLists = groups.U_PickLists;
				}
				if (groups.U_MSDS != null)
				{
					udo.Groups.U_MSDS = groups.U_MSDS;
				}
				if (groups.U_PurOrders != null)
				{
					udo.Groups.U_PurOrders = groups.U_PurOrders;
				}
				if (groups.U_Returns != null)
				{
					udo.Groups.U_Returns = groups.U_Returns;
				}
				if (groups.U_Other != null)
				{
					udo.Groups.U_Other = groups.U_Other;
				}
				UDFsToUdo(udo.Groups, groups, true);
			});
			// Phrases use the same replace, clear and place steps, with a code, four dates and the
			// seven reference flags.
			if (model.Phrases == null)
			{
				model.Phrases = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsPhrases>();
			}
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs5 = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Phrases).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num6 in new System.Collections.Generic.List<int>(from i in bs5
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Phrases).DelRowAtPos(num6);
				}
			}
			model.Phrases.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsPhrases phrases)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Phrases).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Phrases).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Phrases).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Phrases).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Phrases).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Phrases).Count - 1);
				}
				if (phrases.U_PhCode != null)
				{
					udo.Phrases.U_PhCode = phrases.U_PhCode;
				}
				if (phrases.U_FromDate.HasValue)
				{
					udo.Phrases.U_FromDate = (System.DateTime)phrases.U_FromDate;
				}
				if (phrases.U_ToDate.HasValue)
				{
					udo.Phrases.U_ToDate = (System.DateTime)phrases.U_ToDate;
				}
				if (phrases.U_AddDate.HasValue)
				{
					udo.Phrases.U_AddDate = (System.DateTime)phrases.U_AddDate;
				}
				if (phrases.U_UpdateDate.HasValue)
				{
					udo.Phrases.U_UpdateDate = (System.DateTime)phrases.U_UpdateDate;
				}
				if (phrases.U_ProdOrders != null)
				{
					udo.Phrases.U_ProdOrders = phrases.U_ProdOrders;
				}
				if (phrases.U_ShipDoc != null)
				{
					udo.Phrases.U_ShipDoc = phrases.U_ShipDoc;
				}
				if (phrases.U_PickLists != null)
				{
					udo.Phrases.U_PickLists = phrases.U_PickLists;
				}
				if (phrases.U_MSDS != null)
				{
					udo.Phrases.U_MSDS = phrases.U_MSDS;
				}
				if (phrases.U_PurOrders != null)
				{
					udo.Phrases.U_PurOrders = phrases.U_PurOrders;
				}
				if (phrases.U_Returns != null)
				{
					udo.Phrases.U_Returns = phrases.U_Returns;
				}
				if (phrases.U_Other != null)
				{
					udo.Phrases.U_Other = phrases.U_Other;
				}
				UDFsToUdo(udo.Phrases, phrases, true);
			});
			// Texts are built exactly like Phrases, with the text code in place of the phrase
			// code.
			if (model.Texts == null)
			{
				model.Texts = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsTexts>();
			}
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs6 = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Texts).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num7 in new System.Collections.Generic.List<int>(from i in bs6
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Texts).DelRowAtPos(num7);
				}
			}
			model.Texts.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsTexts texts)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Texts).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Texts).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Texts).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Texts).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Texts).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Texts).Count - 1);
				}
				if (texts.U_TxtCode != null)
				{
					udo.Texts.U_TxtCode = texts.U_TxtCode;
				}
				if (texts.U_FromDate.HasValue)
				{
					udo.Texts.U_FromDate = (System.DateTime)texts.U_FromDate;
				}
				if (texts.U_ToDate.HasValue)
				{
					udo.Texts.U_ToDate = (System.DateTime)texts.U_ToDate;
				}
				if (texts.U_AddDate.HasValue)
				{
					udo.Texts.U_AddDate = (System.DateTime)texts.U_AddDate;
				}
				if (texts.U_UpdateDate.HasValue)
				{
					udo.Texts.U_UpdateDate = (System.DateTime)texts.U_UpdateDate;
				}
				if (texts.U_ProdOrders != null)
				{
					udo.Texts.U_ProdOrders = texts.U_ProdOrders;
				}
				if (texts.U_ShipDoc != null)
				{
					udo.Texts.U_ShipDoc = texts.U_ShipDoc;
				}
				if (texts.U_PickLists != null)
				{
					udo.Texts.U_PickLists = texts.U_PickLists;
				}
				if (texts.U_MSDS != null)
				{
					udo.Texts.U_MSDS = texts.U_MSDS;
				}
				if (texts.U_PurOrders != null)
				{
					udo.Texts.U_PurOrders = texts.U_PurOrders;
				}
				if (texts.U_Returns != null)
				{
					udo.Texts.U_Returns = texts.U_Returns;
				}
				if (texts.U_Other != null)
				{
					udo.Texts.U_Other = texts.U_Other;
				}
				UDFsToUdo(udo.Texts, texts, true);
			});
			// Origins use the same steps. Besides user-defined fields, each row carries only a
			// country code.
			if (model.Origins == null)
			{
				model.Origins = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsOrigins>();
			}
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs7 = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Origins).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num8 in new System.Collections.Generic.List<int>(from i in bs7
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Origins).DelRowAtPos(num8);
				}
			}
			model.Origins.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsOrigins origins)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Origins).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Origins).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Origins).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Origins).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Origins).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Origins).Count - 1);
				}
				// A row whose country code is null still adds or reuses a line, which is then left
				// holding only whatever UDFsToUdo writes.
				if (origins.U_CountryCode != null)
				{
					udo.Origins.U_CountryCode = origins.U_CountryCode;
				}
				UDFsToUdo(udo.Origins, origins, true);
			});
			// Inventory lines are the last table handled. They use the same replace, clear and
			// place steps as the other eight.
			if (model.InventoryLines == null)
			{
				model.InventoryLines = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsInventoryLines>();
			}
			System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bs8 = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.InventoryLines).IMasterBean.Childs;
			if (!(bool)model.WithDefauls)
			{
				foreach (int num9 in new System.Collections.Generic.List<int>(from i in bs8
					select ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition into i
					orderby i descending
					select i))
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.InventoryLines).DelRowAtPos(num9);
				}
			}
			model.InventoryLines.ForEach(delegate(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsInventoryLines inventoryLines)
			{
				((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.InventoryLines).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.InventoryLines).Count - 1);
				if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.InventoryLines).IsRowFilled())
				{
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.InventoryLines).Add();
					((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.InventoryLines).SetCurrentLine(((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.InventoryLines).Count - 1);
				}
				// Parent item, revision and warehouse codes are copied as given. Nothing here
				// checks that they match the header item code or any Revisions row written earlier
				// in this method.
				if (inventoryLines.U_ParentItemCode != null)
				{
					udo.InventoryLines.U_ParentItemCode = inventoryLines.U_ParentItemCode;
				}
				if (inventoryLines.U_RevisionCode != null)
				{
					udo.InventoryLines.U_RevisionCode = inventoryLines.U_RevisionCode;
				}
				if (inventoryLines.U_WhsCode != null)
				{
					udo.InventoryLines.U_WhsCode = inventoryLines.U_WhsCode;
				}
				// Per-warehouse stock levels are unwrapped to double and guarded separately, the
				// same way as the stock fields on Revisions rows.
				if (inventoryLines.U_MinStock.HasValue)
				{
                    udo.InventoryLines.U_MinStock = (double)inventoryLines.U_MinStock;
				}
				if (inventoryLines.U_MaxStock.HasValue)
				{
                    udo.InventoryLines.U_MaxStock = (double)inventoryLines.U_MaxStock;
				}
				if (inventoryLines.U_ReqStock.HasValue)
				{
                    udo.InventoryLines.U_ReqStock = (double)inventoryLines.U_ReqStock;
				}
				UDFsToUdo(udo.InventoryLines, inventoryLines, true);
			});
			// The same bean that came in goes back out, now carrying the header values and the
			// rows of all nine child tables in the order they were processed.
			return udo;
		}
	}
}
