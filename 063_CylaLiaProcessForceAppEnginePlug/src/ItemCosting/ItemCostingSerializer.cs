/*
 * Converts an item-costing record to and from its plugin model. ToModel reads the header and six
 * child collections into a new model, keeping only rows that report themselves filled. Update
 * merges a model into an existing record. It matches rows by U_LineNum, deletes record rows the
 * model no longer lists, appends rows whose U_LineNum is 0, and throws NotFoundException for any
 * other unknown number. FillNew and FillNewExtended fill a fresh record, first clearing its rows
 * unless WithDefauls is true. In every writer the header goes first, then the collections in a
 * fixed order, and a null model value mostly leaves the target field untouched.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemCosting
{
	/// <summary>
	/// Holds no state of its own, so each call works only on the record and model passed in. The
	/// inherited UDFsToModel and UDFsToUdo helpers are called once for the header pair and once for
	/// every row pair, always after that pair's typed fields are copied.
	/// </summary>
	public class ItemCostingSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting.ItemCosting, IItemCosting>
	{
		/// <summary>
		/// Builds a fresh model from the record. It copies the header, then walks each child
		/// collection in turn, filters out rows whose IsRowFilled is false, and maps each remaining
		/// row into a new model row. Every non-nullable numeric on the record side is wrapped in a
		/// nullable with a value. So a model produced here has HasValue true for all those fields,
		/// and passing it back to Update or FillNew writes every one of them.
		/// </summary>
		public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting.ItemCosting ToModel(IItemCosting udo)
		{
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting.ItemCosting model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting.ItemCosting();
			// System header fields are copied here, but Update and FillNew never write them back.
			// Only FillNewExtended puts them into a record, through the string indexer.
			model.Code = udo.Code;
			model.Name = udo.Name;
			model.DocEntry = udo.DocEntry;
			model.Object = udo.Object;
			model.LogInst = udo.LogInst;
			model.UserSign = udo.UserSign;
			model.U_PFVersion = udo.U_PFVersion;
			model.U_PFDBVersion = udo.U_PFDBVersion;
			model.U_ItemCode = udo.U_ItemCode;
			model.U_RevCode = udo.U_RevCode;
			model.U_CostCategoryCode = udo.U_CostCategoryCode;
			model.U_Sorting = udo.U_Sorting;
			// Wrapping means a batch size of 0 arrives as a nullable holding 0, not as null. A
			// round trip through Update therefore writes 0 back instead of skipping the field.
			model.U_OptCostBatchSize = new double?(udo.U_OptCostBatchSize);
			model.U_SavedCostedBomConf = udo.U_SavedCostedBomConf;
			// The header pair goes to the inherited helper only after all typed header fields are
			// set. Each row mapping below repeats this for its own row pair.
			this.UDFsToModel(udo, model);
			// The list is created even when no row passes the filter, so every collection in
			// ToModel's result is an empty list at worst, never null.
			model.CostingDetails = new List<ItemCostingCostingDetails>();
			(from udoCostingDetails in udo.CostingDetails
			where (udoCostingDetails as IAdvancedUDOChildBean).IsRowFilled()
			select udoCostingDetails).ToList<IItemCostingCostingDetails>().ForEach(delegate(IItemCostingCostingDetails udoCostingDetails)
			{
				// The new row joins the model list before its fields are set. Because the list
				// holds a reference, the assignments that follow still show up in the list.
				ItemCostingCostingDetails costingDetails = new ItemCostingCostingDetails();
				model.CostingDetails.Add(costingDetails);
				// LogInst is read only for costing-detail rows; the other five row mappings do not
				// copy it.
				costingDetails.LogInst = udoCostingDetails.LogInst;
				costingDetails.U_Use = udoCostingDetails.U_Use;
				costingDetails.U_WhsCode = udoCostingDetails.U_WhsCode;
				costingDetails.U_Type = udoCostingDetails.U_Type;
				costingDetails.U_PriceList = udoCostingDetails.U_PriceList;
				costingDetails.U_WhenZero = new double?(udoCostingDetails.U_WhenZero);
				costingDetails.U_ItemCost = new double?(udoCostingDetails.U_ItemCost);
				costingDetails.U_FixOH = new double?(udoCostingDetails.U_FixOH);
				costingDetails.U_FixOHPrct = new double?(udoCostingDetails.U_FixOHPrct);
				// The percentage-cost, subtotal and total fields are copied unchanged in both
				// directions of this method. Update and FillNew never write them back, while
				// FillNewExtended sets them through the row indexer.
				costingDetails.U_FixOHPrctCost = udoCostingDetails.U_FixOHPrctCost;
				costingDetails.U_FixOHOther = new double?(udoCostingDetails.U_FixOHOther);
				costingDetails.U_FixOHSubTotal = udoCostingDetails.U_FixOHSubTotal;
				costingDetails.U_VarOH = new double?(udoCostingDetails.U_VarOH);
				costingDetails.U_VarOHPrct = new double?(udoCostingDetails.U_VarOHPrct);
				costingDetails.U_VarOHPrctCost = udoCostingDetails.U_VarOHPrctCost;
				costingDetails.U_VarOHOther = new double?(udoCostingDetails.U_VarOHOther);
				costingDetails.U_VarOHSubTotal = udoCostingDetails.U_VarOHSubTotal;
				costingDetails.U_Total = udoCostingDetails.U_Total;
				costingDetails.U_Remarks = udoCostingDetails.U_Remarks;
				// The carried-over U_LineNum is the key Update uses to find this row again. A
				// model row that keeps its number is edited in place, while one whose number is
				// changed to 0 is appended as a new row.
				costingDetails.U_LineNum = udoCostingDetails.U_LineNum;
				this.UDFsToModel(udoCostingDetails, costingDetails);
			});
			// Coproduct rows map the same way as costing details. The extra integer U_SequenceNo
			// is wrapped so it always has a value, and all cost and percentage numerics are
			// wrapped as well.
			model.Coproducts = new List<ItemCostingCoproducts>();
			(from udoCoproducts in udo.Coproducts
			where (udoCoproducts as IAdvancedUDOChildBean).IsRowFilled()
			select udoCoproducts).ToList<IItemCostingCoproducts>().ForEach(delegate(IItemCostingCoproducts udoCoproducts)
			{
				ItemCostingCoproducts coproducts = new ItemCostingCoproducts();
				model.Coproducts.Add(coproducts);
				coproducts.U_Use = udoCoproducts.U_Use;
				coproducts.U_WhsCode = udoCoproducts.U_WhsCode;
				// Wrapping the sequence number means a record value of 0 comes through as 0 with
				// HasValue true. Update therefore writes it back instead of treating it as absent.
				coproducts.U_SequenceNo = new int?(udoCoproducts.U_SequenceNo);
				coproducts.U_ItemCode = udoCoproducts.U_ItemCode;
				coproducts.U_Type = udoCoproducts.U_Type;
				coproducts.U_PriceList = udoCoproducts.U_PriceList;
				coproducts.U_WhenZero = new double?(udoCoproducts.U_WhenZero);
				coproducts.U_ItemCost = new double?(udoCoproducts.U_ItemCost);
				coproducts.U_ItemCostPrct = new double?(udoCoproducts.U_ItemCostPrct);
				coproducts.U_ItemCostPrctValue = new double?(udoCoproducts.U_ItemCostPrctValue);
				coproducts.U_RscCost = new double?(udoCoproducts.U_RscCost);
				coproducts.U_RscCostPrct = new double?(udoCoproducts.U_RscCostPrct);
				coproducts.U_RscCostPrctValue = new double?(udoCoproducts.U_RscCostPrctValue);
				coproducts.U_FixOH = new double?(udoCoproducts.U_FixOH);
				coproducts.U_FixOHPrct = new double?(udoCoproducts.U_FixOHPrct);
				coproducts.U_FixOHPrctValue = new double?(udoCoproducts.U_FixOHPrctValue);
				coproducts.U_VarOH = new double?(udoCoproducts.U_VarOH);
				coproducts.U_VarOHPrct = new double?(udoCoproducts.U_VarOHPrct);
				coproducts.U_VarOHPrctValue = new double?(udoCoproducts.U_VarOHPrctValue);
				coproducts.U_Remarks = udoCoproducts.U_Remarks;
				coproducts.U_LineNum = udoCoproducts.U_LineNum;
				this.UDFsToModel(udoCoproducts, coproducts);
			});
			// Scrap rows carry exactly the same field set as coproduct rows and are mapped field
			// for field in the same order.
			model.Scrap = new List<ItemCostingScrap>();
			(from udoScrap in udo.Scrap
			where (udoScrap as IAdvancedUDOChildBean).IsRowFilled()
			select udoScrap).ToList<IItemCostingScrap>().ForEach(delegate(IItemCostingScrap udoScrap)
			{
				ItemCostingScrap scrap = new ItemCostingScrap();
				model.Scrap.Add(scrap);
				scrap.U_Use = udoScrap.U_Use;
				scrap.U_WhsCode = udoScrap.U_WhsCode;
				scrap.U_SequenceNo = new int?(udoScrap.U_SequenceNo);
				scrap.U_ItemCode = udoScrap.U_ItemCode;
				scrap.U_Type = udoScrap.U_Type;
				scrap.U_PriceList = udoScrap.U_PriceList;
				scrap.U_WhenZero = new double?(udoScrap.U_WhenZero);
				scrap.U_ItemCost = new double?(udoScrap.U_ItemCost);
				scrap.U_ItemCostPrct = new double?(udoScrap.U_ItemCostPrct);
				scrap.U_ItemCostPrctValue = new double?(udoScrap.U_ItemCostPrctValue);
				scrap.U_RscCost = new double?(udoScrap.U_RscCost);
				scrap.U_RscCostPrct = new double?(udoScrap.U_RscCostPrct);
				scrap.U_RscCostPrctValue = new double?(udoScrap.U_RscCostPrctValue);
				scrap.U_FixOH = new double?(udoScrap.U_FixOH);
				scrap.U_FixOHPrct = new double?(udoScrap.U_FixOHPrct);
				scrap.U_FixOHPrctValue = new double?(udoScrap.U_FixOHPrctValue);
				scrap.U_VarOH = new double?(udoScrap.U_VarOH);
				scrap.U_VarOHPrct = new double?(udoScrap.U_VarOHPrct);
				scrap.U_VarOHPrctValue = new double?(udoScrap.U_VarOHPrctValue);
				scrap.U_Remarks = udoScrap.U_Remarks;
				scrap.U_LineNum = udoScrap.U_LineNum;
				this.UDFsToModel(udoScrap, scrap);
			});
			// None of the rolled-cost fields is wrapped; each passes straight across. A null on
			// the record side therefore stays null in the model, and Update later skips it.
			model.RolledCostPrecision = new List<ItemCostingRolledCostPrecision>();
			(from udoRolledCostPrecision in udo.RolledCostPrecision
			where (udoRolledCostPrecision as IAdvancedUDOChildBean).IsRowFilled()
			select udoRolledCostPrecision).ToList<IItemCostingRolledCostPrecision>().ForEach(delegate(IItemCostingRolledCostPrecision udoRolledCostPrecision)
			{
				ItemCostingRolledCostPrecision rolledCostPrecision = new ItemCostingRolledCostPrecision();
				model.RolledCostPrecision.Add(rolledCostPrecision);
				// The material, resource, overhead and total values for each of the four groups
				// are copied one to one. No sum is checked or recomputed here.
				rolledCostPrecision.U_Use = udoRolledCostPrecision.U_Use;
				rolledCostPrecision.U_RtgCode = udoRolledCostPrecision.U_RtgCode;
				rolledCostPrecision.U_WhsCode = udoRolledCostPrecision.U_WhsCode;
				rolledCostPrecision.U_ATLMaterial = udoRolledCostPrecision.U_ATLMaterial;
				rolledCostPrecision.U_ATLResources = udoRolledCostPrecision.U_ATLResources;
				rolledCostPrecision.U_ATLFixOH = udoRolledCostPrecision.U_ATLFixOH;
				rolledCostPrecision.U_ATLVarOH = udoRolledCostPrecision.U_ATLVarOH;
				rolledCostPrecision.U_ATLTotal = udoRolledCostPrecision.U_ATLTotal;
				rolledCostPrecision.U_LLMaterial = udoRolledCostPrecision.U_LLMaterial;
				rolledCostPrecision.U_LLResources = udoRolledCostPrecision.U_LLResources;
				rolledCostPrecision.U_LLFixOH = udoRolledCostPrecision.U_LLFixOH;
				rolledCostPrecision.U_LLVarOH = udoRolledCostPrecision.U_LLVarOH;
				rolledCostPrecision.U_LLTotal = udoRolledCostPrecision.U_LLTotal;
				rolledCostPrecision.U_CAMaterial = udoRolledCostPrecision.U_CAMaterial;
				rolledCostPrecision.U_CAResources = udoRolledCostPrecision.U_CAResources;
				rolledCostPrecision.U_CAFixOH = udoRolledCostPrecision.U_CAFixOH;
				rolledCostPrecision.U_CAVarOH = udoRolledCostPrecision.U_CAVarOH;
				rolledCostPrecision.U_CATotal = udoRolledCostPrecision.U_CATotal;
				rolledCostPrecision.U_TCMaterial = udoRolledCostPrecision.U_TCMaterial;
				rolledCostPrecision.U_TCResources = udoRolledCostPrecision.U_TCResources;
				rolledCostPrecision.U_TCFixOH = udoRolledCostPrecision.U_TCFixOH;
				rolledCostPrecision.U_TCVarOH = udoRolledCostPrecision.U_TCVarOH;
				rolledCostPrecision.U_TCTotal = udoRolledCostPrecision.U_TCTotal;
				rolledCostPrecision.U_LineNum = udoRolledCostPrecision.U_LineNum;
				this.UDFsToModel(udoRolledCostPrecision, rolledCostPrecision);
			});
			// Overhead rows have no U_Use and no remarks. Their two enum fields are converted by
			// numeric value into the model's enum types.
			model.OverheadCosts = new List<ItemCostingOverheadCosts>();
			(from udoOverheadCosts in udo.OverheadCosts
			where (udoOverheadCosts as IAdvancedUDOChildBean).IsRowFilled()
			select udoOverheadCosts).ToList<IItemCostingOverheadCosts>().ForEach(delegate(IItemCostingOverheadCosts udoOverheadCosts)
			{
				ItemCostingOverheadCosts overheadCosts = new ItemCostingOverheadCosts();
				model.OverheadCosts.Add(overheadCosts);
				overheadCosts.U_WhsCode = udoOverheadCosts.U_WhsCode;
				overheadCosts.U_OverheadTypeCode = udoOverheadCosts.U_OverheadTypeCode;
				overheadCosts.U_OverheadTypeName = udoOverheadCosts.U_OverheadTypeName;
				// The cast keeps the underlying number. For example, an API value of 2 becomes the
				// model member whose value is 2, whatever its name, and a number without a named
				// member still passes through unchanged.
				overheadCosts.U_OverheadType = new Enums.OverheadTypeItemCosting?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OverheadTypeItemCosting)(udoOverheadCosts.U_OverheadType));
				overheadCosts.U_OverheadSubtype = new Enums.OverheadSubtype?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OverheadSubtype)(udoOverheadCosts.U_OverheadSubtype));
				overheadCosts.U_Value = new double?(udoOverheadCosts.U_Value);
				overheadCosts.U_LineNum = udoOverheadCosts.U_LineNum;
				this.UDFsToModel(udoOverheadCosts, overheadCosts);
			});
			// Costed BOM rows are the widest mapping. Integer level, enum line type and every
			// double value get wrapped, while codes, identifiers, time strings and line numbers
			// are copied as-is.
			model.CostedBomLines = new List<ItemCostingCostedBomLines>();
			(from udoCostedBomLines in udo.CostedBomLines
			where (udoCostedBomLines as IAdvancedUDOChildBean).IsRowFilled()
			select udoCostedBomLines).ToList<IItemCostingCostedBomLines>().ForEach(delegate(IItemCostingCostedBomLines udoCostedBomLines)
			{
				ItemCostingCostedBomLines costedBomLines = new ItemCostingCostedBomLines();
				model.CostedBomLines.Add(costedBomLines);
				// The line level is wrapped, so 0 arrives as a value and is written back by Update
				// rather than skipped.
				costedBomLines.U_LineLevel = new int?(udoCostedBomLines.U_LineLevel);
				// The line type is converted between the API and model enums purely by underlying
				// number, the same way as the overhead enums.
				costedBomLines.U_LineType = new Enums.CostedBomLineType?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CostedBomLineType)(udoCostedBomLines.U_LineType));
				costedBomLines.U_Guid = udoCostedBomLines.U_Guid;
				costedBomLines.U_ParentGuid = udoCostedBomLines.U_ParentGuid;
				costedBomLines.U_ParentBomGuid = udoCostedBomLines.U_ParentBomGuid;
				costedBomLines.U_BomCode = udoCostedBomLines.U_BomCode;
				costedBomLines.U_ParentBomCode = udoCostedBomLines.U_ParentBomCode;
				costedBomLines.U_BomItemType = udoCostedBomLines.U_BomItemType;
				costedBomLines.U_BomLineNo = udoCostedBomLines.U_BomLineNo;
				costedBomLines.U_RtgLineNo = udoCostedBomLines.U_RtgLineNo;
				costedBomLines.U_OprLineNo = udoCostedBomLines.U_OprLineNo;
				costedBomLines.U_SequenceNo = udoCostedBomLines.U_SequenceNo;
				costedBomLines.U_ItemCode = udoCostedBomLines.U_ItemCode;
				costedBomLines.U_RtgCode = udoCostedBomLines.U_RtgCode;
				costedBomLines.U_OprCode = udoCostedBomLines.U_OprCode;
				costedBomLines.U_RscCode = udoCostedBomLines.U_RscCode;
				costedBomLines.U_RevCode = udoCostedBomLines.U_RevCode;
				costedBomLines.U_WhsCode = udoCostedBomLines.U_WhsCode;
				costedBomLines.U_QuantityEx = new double?(udoCostedBomLines.U_QuantityEx);
				costedBomLines.U_InventoryUoM = udoCostedBomLines.U_InventoryUoM;
				costedBomLines.U_RscTime = udoCostedBomLines.U_RscTime;
				costedBomLines.U_RscTimeInSec = udoCostedBomLines.U_RscTimeInSec;
				costedBomLines.U_RscTimeQty = new double?(udoCostedBomLines.U_RscTimeQty);
				costedBomLines.U_RscTimeRate = udoCostedBomLines.U_RscTimeRate;
				costedBomLines.U_CostingType = udoCostedBomLines.U_CostingType;
				costedBomLines.U_CostingPriceListId = udoCostedBomLines.U_CostingPriceListId;
				costedBomLines.U_ATLMaterialEx = new double?(udoCostedBomLines.U_ATLMaterialEx);
				costedBomLines.U_ATLResourcesEx = new double?(udoCostedBomLines.U_ATLResourcesEx);
				costedBomLines.U_ATLFixOHEx = new double?(udoCostedBomLines.U_ATLFixOHEx);
				costedBomLines.U_ATLVarOHEx = new double?(udoCostedBomLines.U_ATLVarOHEx);
				costedBomLines.U_ATLTotalEx = new double?(udoCostedBomLines.U_ATLTotalEx);
				costedBomLines.U_LLMaterialEx = new double?(udoCostedBomLines.U_LLMaterialEx);
				costedBomLines.U_LLResourcesEx = new double?(udoCostedBomLines.U_LLResourcesEx);
				costedBomLines.U_LLFixOHEx = new double?(udoCostedBomLines.U_LLFixOHEx);
				costedBomLines.U_LLVarOHEx = new double?(udoCostedBomLines.U_LLVarOHEx);
				costedBomLines.U_LLTotalEx = new double?(udoCostedBomLines.U_LLTotalEx);
				costedBomLines.U_CAMaterialEx = new double?(udoCostedBomLines.U_CAMaterialEx);
				costedBomLines.U_CAResourcesEx = new double?(udoCostedBomLines.U_CAResourcesEx);
				costedBomLines.U_CAFixOHEx = new double?(udoCostedBomLines.U_CAFixOHEx);
				costedBomLines.U_CAVarOHEx = new double?(udoCostedBomLines.U_CAVarOHEx);
				costedBomLines.U_CATotalEx = new double?(udoCostedBomLines.U_CATotalEx);
				costedBomLines.U_TCMaterialEx = new double?(udoCostedBomLines.U_TCMaterialEx);
				costedBomLines.U_TCResourcesEx = new double?(udoCostedBomLines.U_TCResourcesEx);
				costedBomLines.U_TCFixOHEx = new double?(udoCostedBomLines.U_TCFixOHEx);
				costedBomLines.U_TCVarOHEx = new double?(udoCostedBomLines.U_TCVarOHEx);
				costedBomLines.U_TCTotalEx = new double?(udoCostedBomLines.U_TCTotalEx);
				costedBomLines.U_LineNum = udoCostedBomLines.U_LineNum;
				this.UDFsToModel(udoCostedBomLines, costedBomLines);
			});
			// The record is only read here; the returned model is a new object graph with no
			// references back to the record's rows.
			return model;
		}

		/// <summary>
		/// Merges a model into an existing record and returns the same record instance. The header
		/// is written first, with nulls skipped. Then each collection is handled in three steps. A
		/// null list becomes empty, rows the model no longer lists or that are unfilled are
		/// deleted, and each model row is either appended when its U_LineNum is 0 or written onto
		/// the record row with the same number. Unknown numbers throw, and anything already written
		/// stays on the record.
		/// </summary>
		public override IItemCosting Update(IItemCosting udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting.ItemCosting model)
		{
			// A null model field means leave it as it is, so Update can set header fields but
			// never clear one to null.
			if (model.U_PFVersion != null)
			{
				udo.U_PFVersion = model.U_PFVersion;
			}
			if (model.U_PFDBVersion != null)
			{
				udo.U_PFDBVersion = model.U_PFDBVersion;
			}
			// U_ItemCode is written only when supplied, like the other header fields.
			if (model.U_ItemCode != null)
			{
				udo.U_ItemCode = model.U_ItemCode;
			}
			if (model.U_RevCode != null)
			{
				udo.U_RevCode = model.U_RevCode;
			}
			if (model.U_CostCategoryCode != null)
			{
				udo.U_CostCategoryCode = model.U_CostCategoryCode;
			}
			if (model.U_Sorting != null)
			{
				udo.U_Sorting = model.U_Sorting;
			}
			// The batch size is written only when the nullable has a value. A model built by
			// ToModel always has one, so round trips always write it.
			double? u_OptCostBatchSize = model.U_OptCostBatchSize;
			if (u_OptCostBatchSize.HasValue)
			{
				IItemCosting itemCosting = udo;
				u_OptCostBatchSize = model.U_OptCostBatchSize;
				itemCosting.U_OptCostBatchSize = (double)u_OptCostBatchSize.Value;
			}
			if (model.U_SavedCostedBomConf != null)
			{
				udo.U_SavedCostedBomConf = model.U_SavedCostedBomConf;
			}
			// Header user-field handling finishes before any child row is touched. A failure
			// inside a later collection therefore leaves the header already changed.
			this.UDFsToUdo(udo, model, true);
			// The null list is replaced on the caller's model object itself. Because an empty list
			// matches no record row, the sweep below then deletes every costing-detail row.
			// Omitting the collection clears it rather than leaving it alone.
			if (model.CostingDetails == null)
			{
				model.CostingDetails = new List<ItemCostingCostingDetails>();
			}
			// The child list is fetched once through the master bean. It serves both the deletion
			// sweep and the later lookup of existing rows by U_LineNum.
			List<IUDOChildBean> costingDetailsMasterBean = (udo.CostingDetails as IAdvancedUDOChildBean).IMasterBean.Childs;
			// A row is removed when no model row carries its U_LineNum, or when it is unfilled.
			// Sorting descending buffers every position before the first deletion, and then
			// deletes from the highest position down. For example, with rows at 0 to 3 and rows 1
			// and 3 selected, 3 goes first and then 1. Going in ascending order would shift the
			// former row 3 to position 2 before its turn.
			foreach (int position in from childBean in costingDetailsMasterBean
			where !model.CostingDetails.Any<ItemCostingCostingDetails>((ItemCostingCostingDetails costingDetails) => childBean.U_LineNum == costingDetails.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
			select childBean into i
			select (i as IAdvancedUDOChildBean).CurrentPosition into i
			orderby i descending
			select i)
			{
				// Positions come from the buffered query above, so later deletions cannot change
				// the values still waiting to be used.
				udo.CostingDetails.DelRowAtPos(position);
			}
			// Each model row is handled in list order. Entries with U_LineNum 0 are appended and
			// all others must match a surviving record row, so the model's order decides the order
			// of appended rows.
			model.CostingDetails.ForEach(delegate(ItemCostingCostingDetails costingDetails)
			{
				IItemCostingCostingDetails itemCostingCostingDetails = null;
				// U_LineNum 0 marks a row the record does not have yet. After the sweep only
				// filled rows remain, so the first such entry normally triggers an Add.
				if (costingDetails.U_LineNum == 0)
				{
					// The cursor moves to the last row. If that row is filled, a new one is added
					// and the cursor moves onto it; otherwise the empty last row is reused. For
					// example, Count 3 with a filled last row gives Add, then Count 4, then
					// SetCurrentLine(3).
					udo.CostingDetails.SetCurrentLine(udo.CostingDetails.Count - 1);
					if ((udo.CostingDetails as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.CostingDetails.Add();
						udo.CostingDetails.SetCurrentLine(udo.CostingDetails.Count - 1);
					}
					// The target is the collection object itself, acting on its current line.
					// Every setter below writes to the row just selected, so no other cursor move
					// may happen before the fields are written.
					itemCostingCostingDetails = udo.CostingDetails;
				}
				else
				{
					// The first record child with the same U_LineNum is taken. If the model lists
					// one number twice, both entries write to that row and the later entry's
					// non-null fields win.
					itemCostingCostingDetails = costingDetailsMasterBean.FirstOrDefault<IUDOChildBean>((IUDOChildBean childBean) => childBean.U_LineNum == costingDetails.U_LineNum) as IItemCostingCostingDetails;
					// A null here means either that no child carries the number or that the match
					// does not implement the costing-detail row interface, since the as-cast
					// yields null in that case too.
					if (itemCostingCostingDetails == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.IItemCostingCostingDetails.U_LineNum", string.Format("{0}", costingDetails.U_LineNum));
					}
				}
				// Row fields follow the same rule as the header: null or empty-nullable means keep
				// the record's current value.
				if (costingDetails.U_Use != null)
				{
					itemCostingCostingDetails.U_Use = costingDetails.U_Use;
				}
				if (costingDetails.U_WhsCode != null)
				{
					itemCostingCostingDetails.U_WhsCode = costingDetails.U_WhsCode;
				}
				if (costingDetails.U_Type != null)
				{
					itemCostingCostingDetails.U_Type = costingDetails.U_Type;
				}
				if (costingDetails.U_PriceList != null)
				{
					itemCostingCostingDetails.U_PriceList = costingDetails.U_PriceList;
				}
				// The local named after the first field is reused for every later double field in
				// this row. Each reassignment replaces it before its HasValue check.
				double? u_WhenZero = costingDetails.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOHOther;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_FixOHOther = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOHOther;
				if (u_WhenZero.HasValue)
				{
					itemCostingCostingDetails.U_VarOHOther = (double)u_WhenZero.Value;
				}
				if (costingDetails.U_Remarks != null)
				{
					itemCostingCostingDetails.U_Remarks = costingDetails.U_Remarks;
				}
				// Row user fields go through the same row object the typed fields used, either the
				// collection cursor for a new row or the matched child bean.
				this.UDFsToUdo(itemCostingCostingDetails, costingDetails, true);
			});
			// Coproducts repeat the costing-detail scheme. A null list clears every record row,
			// unmatched or unfilled rows are swept, and then the model rows are applied in order.
			if (model.Coproducts == null)
			{
				model.Coproducts = new List<ItemCostingCoproducts>();
			}
			List<IUDOChildBean> coproductsMasterBean = (udo.Coproducts as IAdvancedUDOChildBean).IMasterBean.Childs;
			// As with costing details, the positions to delete are gathered and sorted descending
			// before any row is removed, so earlier removals do not shift later targets.
			foreach (int position in from childBean in coproductsMasterBean
			where !model.Coproducts.Any<ItemCostingCoproducts>((ItemCostingCoproducts coproducts) => childBean.U_LineNum == coproducts.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
			select childBean into i
			select (i as IAdvancedUDOChildBean).CurrentPosition into i
			orderby i descending
			select i)
			{
				udo.Coproducts.DelRowAtPos(position);
			}
			model.Coproducts.ForEach(delegate(ItemCostingCoproducts coproducts)
			{
				IItemCostingCoproducts itemCostingCoproducts = null;
				// New coproduct rows reuse an empty trailing row when one exists; otherwise a row
				// is added and selected before any field is written.
				if (coproducts.U_LineNum == 0)
				{
					udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
					if ((udo.Coproducts as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Coproducts.Add();
						udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
					}
					itemCostingCoproducts = udo.Coproducts;
				}
				else
				{
					// The lookup runs over the child list captured before the sweep. A match that
					// is not a coproduct row comes back null from the cast and is reported the
					// same way as a missing number.
					itemCostingCoproducts = coproductsMasterBean.FirstOrDefault<IUDOChildBean>((IUDOChildBean childBean) => childBean.U_LineNum == coproducts.U_LineNum) as IItemCostingCoproducts;
					if (itemCostingCoproducts == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.IItemCostingCoproducts.U_LineNum", string.Format("{0}", coproducts.U_LineNum));
					}
				}
				if (coproducts.U_Use != null)
				{
					itemCostingCoproducts.U_Use = coproducts.U_Use;
				}
				if (coproducts.U_WhsCode != null)
				{
					itemCostingCoproducts.U_WhsCode = coproducts.U_WhsCode;
				}
				// The integer sequence number is written only when present. A model from ToModel
				// always carries it, so round trips always rewrite it.
				int? u_SequenceNo = coproducts.U_SequenceNo;
				if (u_SequenceNo.HasValue)
				{
					itemCostingCoproducts.U_SequenceNo = u_SequenceNo.Value;
				}
				if (coproducts.U_ItemCode != null)
				{
					itemCostingCoproducts.U_ItemCode = coproducts.U_ItemCode;
				}
				if (coproducts.U_Type != null)
				{
					itemCostingCoproducts.U_Type = coproducts.U_Type;
				}
				if (coproducts.U_PriceList != null)
				{
					itemCostingCoproducts.U_PriceList = coproducts.U_PriceList;
				}
				double? u_WhenZero = coproducts.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCostPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_ItemCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_ItemCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCost;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_RscCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCostPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_RscCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_RscCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_FixOHPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingCoproducts.U_VarOHPrctValue = (double)u_WhenZero.Value;
				}
				if (coproducts.U_Remarks != null)
				{
					itemCostingCoproducts.U_Remarks = coproducts.U_Remarks;
				}
				// Coproduct user fields are handed over last for each row, after every typed
				// field, matching the order used for the other collections.
				this.UDFsToUdo(itemCostingCoproducts, coproducts, true);
			});
			// Scrap is processed after coproducts. A NotFoundException raised here leaves the
			// costing-detail and coproduct changes already applied to the record.
			if (model.Scrap == null)
			{
				model.Scrap = new List<ItemCostingScrap>();
			}
			List<IUDOChildBean> scrapMasterBean = (udo.Scrap as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Unfilled scrap rows are dropped even when their U_LineNum appears in the model,
			// because the filled check alone is enough to select a row for deletion.
			foreach (int position in from childBean in scrapMasterBean
			where !model.Scrap.Any<ItemCostingScrap>((ItemCostingScrap scrap) => childBean.U_LineNum == scrap.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
			select childBean into i
			select (i as IAdvancedUDOChildBean).CurrentPosition into i
			orderby i descending
			select i)
			{
				udo.Scrap.DelRowAtPos(position);
			}
			model.Scrap.ForEach(delegate(ItemCostingScrap scrap)
			{
				IItemCostingScrap itemCostingScrap = null;
				// The new-row path depends on the cursor. Only the row selected by the last
				// SetCurrentLine receives the field writes that follow.
				if (scrap.U_LineNum == 0)
				{
					udo.Scrap.SetCurrentLine(udo.Scrap.Count - 1);
					if ((udo.Scrap as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Scrap.Add();
						udo.Scrap.SetCurrentLine(udo.Scrap.Count - 1);
					}
					itemCostingScrap = udo.Scrap;
				}
				else
				{
					// Matching uses only U_LineNum; item code or sequence number play no part in
					// deciding which scrap row is edited.
					itemCostingScrap = scrapMasterBean.FirstOrDefault<IUDOChildBean>((IUDOChildBean childBean) => childBean.U_LineNum == scrap.U_LineNum) as IItemCostingScrap;
					if (itemCostingScrap == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.IItemCostingScrap.U_LineNum", string.Format("{0}", scrap.U_LineNum));
					}
				}
				if (scrap.U_Use != null)
				{
					itemCostingScrap.U_Use = scrap.U_Use;
				}
				if (scrap.U_WhsCode != null)
				{
					itemCostingScrap.U_WhsCode = scrap.U_WhsCode;
				}
				// Scrap sequence numbers follow the coproduct rule: an absent value leaves the
				// record's existing number in place.
				int? u_SequenceNo = scrap.U_SequenceNo;
				if (u_SequenceNo.HasValue)
				{
					itemCostingScrap.U_SequenceNo = u_SequenceNo.Value;
				}
				if (scrap.U_ItemCode != null)
				{
					itemCostingScrap.U_ItemCode = scrap.U_ItemCode;
				}
				if (scrap.U_Type != null)
				{
					itemCostingScrap.U_Type = scrap.U_Type;
				}
				if (scrap.U_PriceList != null)
				{
					itemCostingScrap.U_PriceList = scrap.U_PriceList;
				}
				double? u_WhenZero = scrap.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCostPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_ItemCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_ItemCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCost;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_RscCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCostPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_RscCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_RscCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_FixOHPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					itemCostingScrap.U_VarOHPrctValue = (double)u_WhenZero.Value;
				}
				if (scrap.U_Remarks != null)
				{
					itemCostingScrap.U_Remarks = scrap.U_Remarks;
				}
				this.UDFsToUdo(itemCostingScrap, scrap, true);
			});
			// Rolled-cost rows go through the same sweep-then-apply cycle, fifth in the collection
			// order.
			if (model.RolledCostPrecision == null)
			{
				model.RolledCostPrecision = new List<ItemCostingRolledCostPrecision>();
			}
			List<IUDOChildBean> rolledCostPrecisionMasterBean = (udo.RolledCostPrecision as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Record rows whose numbers are missing from the model are collected, buffered by the
			// descending sort, and removed from the highest position down.
			foreach (int position in from childBean in rolledCostPrecisionMasterBean
			where !model.RolledCostPrecision.Any<ItemCostingRolledCostPrecision>((ItemCostingRolledCostPrecision rolledCostPrecision) => childBean.U_LineNum == rolledCostPrecision.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
			select childBean into i
			select (i as IAdvancedUDOChildBean).CurrentPosition into i
			orderby i descending
			select i)
			{
				udo.RolledCostPrecision.DelRowAtPos(position);
			}
			model.RolledCostPrecision.ForEach(delegate(ItemCostingRolledCostPrecision rolledCostPrecision)
			{
				IItemCostingRolledCostPrecision itemCostingRolledCostPrecision = null;
				// A rolled-cost entry with number 0 becomes a new trailing row. Its U_LineNum is
				// not set by this method.
				if (rolledCostPrecision.U_LineNum == 0)
				{
					udo.RolledCostPrecision.SetCurrentLine(udo.RolledCostPrecision.Count - 1);
					if ((udo.RolledCostPrecision as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.RolledCostPrecision.Add();
						udo.RolledCostPrecision.SetCurrentLine(udo.RolledCostPrecision.Count - 1);
					}
					itemCostingRolledCostPrecision = udo.RolledCostPrecision;
				}
				else
				{
					itemCostingRolledCostPrecision = rolledCostPrecisionMasterBean.FirstOrDefault<IUDOChildBean>((IUDOChildBean childBean) => childBean.U_LineNum == rolledCostPrecision.U_LineNum) as IItemCostingRolledCostPrecision;
					if (itemCostingRolledCostPrecision == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.IItemCostingRolledCostPrecision.U_LineNum", string.Format("{0}", rolledCostPrecision.U_LineNum));
					}
				}
				// Every rolled-cost field is reference-typed or nullable on the model side and
				// written only when non-null. A model from ToModel with null values leaves those
				// record fields unchanged.
				if (rolledCostPrecision.U_Use != null)
				{
					itemCostingRolledCostPrecision.U_Use = rolledCostPrecision.U_Use;
				}
				if (rolledCostPrecision.U_RtgCode != null)
				{
					itemCostingRolledCostPrecision.U_RtgCode = rolledCostPrecision.U_RtgCode;
				}
				if (rolledCostPrecision.U_WhsCode != null)
				{
					itemCostingRolledCostPrecision.U_WhsCode = rolledCostPrecision.U_WhsCode;
				}
				// The four groups of material, resource, overhead and total values are written one
				// field at a time. Nothing here checks that the totals agree with their parts.
				if (rolledCostPrecision.U_ATLMaterial != null)
				{
					itemCostingRolledCostPrecision.U_ATLMaterial = rolledCostPrecision.U_ATLMaterial;
				}
				if (rolledCostPrecision.U_ATLResources != null)
				{
					itemCostingRolledCostPrecision.U_ATLResources = rolledCostPrecision.U_ATLResources;
				}
				if (rolledCostPrecision.U_ATLFixOH != null)
				{
					itemCostingRolledCostPrecision.U_ATLFixOH = rolledCostPrecision.U_ATLFixOH;
				}
				if (rolledCostPrecision.U_ATLVarOH != null)
				{
					itemCostingRolledCostPrecision.U_ATLVarOH = rolledCostPrecision.U_ATLVarOH;
				}
				if (rolledCostPrecision.U_ATLTotal != null)
				{
					itemCostingRolledCostPrecision.U_ATLTotal = rolledCostPrecision.U_ATLTotal;
				}
				if (rolledCostPrecision.U_LLMaterial != null)
				{
					itemCostingRolledCostPrecision.U_LLMaterial = rolledCostPrecision.U_LLMaterial;
				}
				if (rolledCostPrecision.U_LLResources != null)
				{
					itemCostingRolledCostPrecision.U_LLResources = rolledCostPrecision.U_LLResources;
				}
				if (rolledCostPrecision.U_LLFixOH != null)
				{
					itemCostingRolledCostPrecision.U_LLFixOH = rolledCostPrecision.U_LLFixOH;
				}
				if (rolledCostPrecision.U_LLVarOH != null)
				{
					itemCostingRolledCostPrecision.U_LLVarOH = rolledCostPrecision.U_LLVarOH;
				}
				if (rolledCostPrecision.U_LLTotal != null)
				{
					itemCostingRolledCostPrecision.U_LLTotal = rolledCostPrecision.U_LLTotal;
				}
				if (rolledCostPrecision.U_CAMaterial != null)
				{
					itemCostingRolledCostPrecision.U_CAMaterial = rolledCostPrecision.U_CAMaterial;
				}
				if (rolledCostPrecision.U_CAResources != null)
				{
					itemCostingRolledCostPrecision.U_CAResources = rolledCostPrecision.U_CAResources;
				}
				if (rolledCostPrecision.U_CAFixOH != null)
				{
					itemCostingRolledCostPrecision.U_CAFixOH = rolledCostPrecision.U_CAFixOH;
				}
				if (rolledCostPrecision.U_CAVarOH != null)
				{
					itemCostingRolledCostPrecision.U_CAVarOH = rolledCostPrecision.U_CAVarOH;
				}
				if (rolledCostPrecision.U_CATotal != null)
				{
					itemCostingRolledCostPrecision.U_CATotal = rolledCostPrecision.U_CATotal;
				}
				if (rolledCostPrecision.U_TCMaterial != null)
				{
					itemCostingRolledCostPrecision.U_TCMaterial = rolledCostPrecision.U_TCMaterial;
				}
				if (rolledCostPrecision.U_TCResources != null)
				{
					itemCostingRolledCostPrecision.U_TCResources = rolledCostPrecision.U_TCResources;
				}
				if (rolledCostPrecision.U_TCFixOH != null)
				{
					itemCostingRolledCostPrecision.U_TCFixOH = rolledCostPrecision.U_TCFixOH;
				}
				if (rolledCostPrecision.U_TCVarOH != null)
				{
					itemCostingRolledCostPrecision.U_TCVarOH = rolledCostPrecision.U_TCVarOH;
				}
				if (rolledCostPrecision.U_TCTotal != null)
				{
					itemCostingRolledCostPrecision.U_TCTotal = rolledCostPrecision.U_TCTotal;
				}
				this.UDFsToUdo(itemCostingRolledCostPrecision, rolledCostPrecision, true);
			});
			// Overhead rows are fifth-from-first in the sequence. A null list again clears all
			// existing overhead rows through the sweep.
			if (model.OverheadCosts == null)
			{
				model.OverheadCosts = new List<ItemCostingOverheadCosts>();
			}
			List<IUDOChildBean> overheadCostsMasterBean = (udo.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs;
			// The same descending buffered deletion applies, so every position is taken from the
			// state before any overhead row is removed.
			foreach (int position in from childBean in overheadCostsMasterBean
			where !model.OverheadCosts.Any<ItemCostingOverheadCosts>((ItemCostingOverheadCosts overheadCosts) => childBean.U_LineNum == overheadCosts.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
			select childBean into i
			select (i as IAdvancedUDOChildBean).CurrentPosition into i
			orderby i descending
			select i)
			{
				udo.OverheadCosts.DelRowAtPos(position);
			}
			model.OverheadCosts.ForEach(delegate(ItemCostingOverheadCosts overheadCosts)
			{
				IItemCostingOverheadCosts itemCostingOverheadCosts = null;
				// New overhead rows follow the same append-or-reuse cursor rule as the other
				// collections.
				if (overheadCosts.U_LineNum == 0)
				{
					udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
					if ((udo.OverheadCosts as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.OverheadCosts.Add();
						udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
					}
					itemCostingOverheadCosts = udo.OverheadCosts;
				}
				else
				{
					itemCostingOverheadCosts = overheadCostsMasterBean.FirstOrDefault<IUDOChildBean>((IUDOChildBean childBean) => childBean.U_LineNum == overheadCosts.U_LineNum) as IItemCostingOverheadCosts;
					if (itemCostingOverheadCosts == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.IItemCostingOverheadCosts.U_LineNum", string.Format("{0}", overheadCosts.U_LineNum));
					}
				}
				if (overheadCosts.U_WhsCode != null)
				{
					itemCostingOverheadCosts.U_WhsCode = overheadCosts.U_WhsCode;
				}
				if (overheadCosts.U_OverheadTypeCode != null)
				{
					itemCostingOverheadCosts.U_OverheadTypeCode = overheadCosts.U_OverheadTypeCode;
				}
				if (overheadCosts.U_OverheadTypeName != null)
				{
					itemCostingOverheadCosts.U_OverheadTypeName = overheadCosts.U_OverheadTypeName;
				}
				// The model enum is converted to the API enum by underlying number only. A value
				// with no matching API member is still written as that number.
				Enums.OverheadTypeItemCosting? u_OverheadType = overheadCosts.U_OverheadType;
				if (u_OverheadType.HasValue)
				{
					// Only present values are converted. An absent enum keeps whatever type the
					// record row already holds.
					itemCostingOverheadCosts.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadType)(u_OverheadType.Value);
				}
				Enums.OverheadSubtype? u_OverheadSubtype = overheadCosts.U_OverheadSubtype;
				if (u_OverheadSubtype.HasValue)
				{
					itemCostingOverheadCosts.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadSubtype)(u_OverheadSubtype.Value);
				}
				double? u_Value = overheadCosts.U_Value;
				if (u_Value.HasValue)
				{
					itemCostingOverheadCosts.U_Value = (double)u_Value.Value;
				}
				this.UDFsToUdo(itemCostingOverheadCosts, overheadCosts, true);
			});
			// Costed BOM lines come last. Any failure in the earlier collections means this
			// section never runs for that call.
			if (model.CostedBomLines == null)
			{
				model.CostedBomLines = new List<ItemCostingCostedBomLines>();
			}
			List<IUDOChildBean> costedBomLinesMasterBean = (udo.CostedBomLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Deletion here also decides which costed BOM rows survive. Rows kept are exactly the
			// filled ones whose numbers the model still lists.
			foreach (int position in from childBean in costedBomLinesMasterBean
			where !model.CostedBomLines.Any<ItemCostingCostedBomLines>((ItemCostingCostedBomLines costedBomLines) => childBean.U_LineNum == costedBomLines.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
			select childBean into i
			select (i as IAdvancedUDOChildBean).CurrentPosition into i
			orderby i descending
			select i)
			{
				udo.CostedBomLines.DelRowAtPos(position);
			}
			model.CostedBomLines.ForEach(delegate(ItemCostingCostedBomLines costedBomLines)
			{
				IItemCostingCostedBomLines itemCostingCostedBomLines = null;
				// A costed BOM entry with number 0 is appended after every surviving row, so new
				// lines always land at the end of the collection.
				if (costedBomLines.U_LineNum == 0)
				{
					udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
					if ((udo.CostedBomLines as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.CostedBomLines.Add();
						udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
					}
					itemCostingCostedBomLines = udo.CostedBomLines;
				}
				else
				{
					itemCostingCostedBomLines = costedBomLinesMasterBean.FirstOrDefault<IUDOChildBean>((IUDOChildBean childBean) => childBean.U_LineNum == costedBomLines.U_LineNum) as IItemCostingCostedBomLines;
					if (itemCostingCostedBomLines == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.IItemCostingCostedBomLines.U_LineNum", string.Format("{0}", costedBomLines.U_LineNum));
					}
				}
				// Line level is an integer nullable on the model; 0 with a value is written, while
				// an absent value is skipped.
				int? u_LineLevel = costedBomLines.U_LineLevel;
				if (u_LineLevel.HasValue)
				{
					itemCostingCostedBomLines.U_LineLevel = u_LineLevel.Value;
				}
				Enums.CostedBomLineType? u_LineType = costedBomLines.U_LineType;
				if (u_LineType.HasValue)
				{
					// The line type goes from the model enum to the API enum by numeric value, as
					// with the overhead enums.
					itemCostingCostedBomLines.U_LineType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType)(u_LineType.Value);
				}
				if (costedBomLines.U_Guid != null)
				{
					itemCostingCostedBomLines.U_Guid = costedBomLines.U_Guid;
				}
				if (costedBomLines.U_ParentGuid != null)
				{
					itemCostingCostedBomLines.U_ParentGuid = costedBomLines.U_ParentGuid;
				}
				if (costedBomLines.U_ParentBomGuid != null)
				{
					itemCostingCostedBomLines.U_ParentBomGuid = costedBomLines.U_ParentBomGuid;
				}
				if (costedBomLines.U_BomCode != null)
				{
					itemCostingCostedBomLines.U_BomCode = costedBomLines.U_BomCode;
				}
				if (costedBomLines.U_ParentBomCode != null)
				{
					itemCostingCostedBomLines.U_ParentBomCode = costedBomLines.U_ParentBomCode;
				}
				if (costedBomLines.U_BomItemType != null)
				{
					itemCostingCostedBomLines.U_BomItemType = costedBomLines.U_BomItemType;
				}
				if (costedBomLines.U_BomLineNo != null)
				{
					itemCostingCostedBomLines.U_BomLineNo = costedBomLines.U_BomLineNo;
				}
				if (costedBomLines.U_RtgLineNo != null)
				{
					itemCostingCostedBomLines.U_RtgLineNo = costedBomLines.U_RtgLineNo;
				}
				if (costedBomLines.U_OprLineNo != null)
				{
					itemCostingCostedBomLines.U_OprLineNo = costedBomLines.U_OprLineNo;
				}
				// Unlike the coproduct and scrap sequence numbers, this one is checked against
				// null rather than HasValue, because the model field is not an int nullable.
				if (costedBomLines.U_SequenceNo != null)
				{
					itemCostingCostedBomLines.U_SequenceNo = costedBomLines.U_SequenceNo;
				}
				if (costedBomLines.U_ItemCode != null)
				{
					itemCostingCostedBomLines.U_ItemCode = costedBomLines.U_ItemCode;
				}
				if (costedBomLines.U_RtgCode != null)
				{
					itemCostingCostedBomLines.U_RtgCode = costedBomLines.U_RtgCode;
				}
				if (costedBomLines.U_OprCode != null)
				{
					itemCostingCostedBomLines.U_OprCode = costedBomLines.U_OprCode;
				}
				if (costedBomLines.U_RscCode != null)
				{
					itemCostingCostedBomLines.U_RscCode = costedBomLines.U_RscCode;
				}
				if (costedBomLines.U_RevCode != null)
				{
					itemCostingCostedBomLines.U_RevCode = costedBomLines.U_RevCode;
				}
				if (costedBomLines.U_WhsCode != null)
				{
					itemCostingCostedBomLines.U_WhsCode = costedBomLines.U_WhsCode;
				}
				double? u_QuantityEx = costedBomLines.U_QuantityEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_QuantityEx = (double)u_QuantityEx.Value;
				}
				if (costedBomLines.U_InventoryUoM != null)
				{
					itemCostingCostedBomLines.U_InventoryUoM = costedBomLines.U_InventoryUoM;
				}
				if (costedBomLines.U_RscTime != null)
				{
					itemCostingCostedBomLines.U_RscTime = costedBomLines.U_RscTime;
				}
				if (costedBomLines.U_RscTimeInSec != null)
				{
					itemCostingCostedBomLines.U_RscTimeInSec = costedBomLines.U_RscTimeInSec;
				}
				double? u_RscTimeQty = costedBomLines.U_RscTimeQty;
				if (u_RscTimeQty.HasValue)
				{
					itemCostingCostedBomLines.U_RscTimeQty = (double)u_RscTimeQty.Value;
				}
				if (costedBomLines.U_RscTimeRate != null)
				{
					itemCostingCostedBomLines.U_RscTimeRate = costedBomLines.U_RscTimeRate;
				}
				if (costedBomLines.U_CostingType != null)
				{
					itemCostingCostedBomLines.U_CostingType = costedBomLines.U_CostingType;
				}
				if (costedBomLines.U_CostingPriceListId != null)
				{
					itemCostingCostedBomLines.U_CostingPriceListId = costedBomLines.U_CostingPriceListId;
				}
				u_QuantityEx = costedBomLines.U_ATLMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_ATLMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_ATLResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_ATLFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_ATLVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLTotalEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_ATLTotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_LLMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_LLResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_LLFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_LLVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLTotalEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_LLTotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_CAMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_CAResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_CAFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_CAVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CATotalEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_CATotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_TCMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_TCResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_TCFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_TCVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCTotalEx;
				if (u_QuantityEx.HasValue)
				{
					itemCostingCostedBomLines.U_TCTotalEx = (double)u_QuantityEx.Value;
				}
				this.UDFsToUdo(itemCostingCostedBomLines, costedBomLines, true);
			});
			// The returned object is the same record passed in, now carrying every change made
			// above.
			return udo;
		}

		/// <summary>
		/// Fills a record that is being created. There is no matching by U_LineNum: every model row
		/// is appended in list order. Before appending, each collection's existing rows are removed
		/// unless WithDefauls is true. Null model fields are skipped as in Update, except the item
		/// code.
		/// </summary>
		public override IItemCosting FillNew(IItemCosting udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting.ItemCosting model)
		{
			// The header follows Update's null-skipping rule for every field but the item code.
			if (model.U_PFVersion != null)
			{
				udo.U_PFVersion = model.U_PFVersion;
			}
			if (model.U_PFDBVersion != null)
			{
				udo.U_PFDBVersion = model.U_PFDBVersion;
			}
			// Unlike Update, the item code is written even when the model's value is null.
			udo.U_ItemCode = model.U_ItemCode;
			if (model.U_RevCode != null)
			{
				udo.U_RevCode = model.U_RevCode;
			}
			if (model.U_CostCategoryCode != null)
			{
				udo.U_CostCategoryCode = model.U_CostCategoryCode;
			}
			if (model.U_Sorting != null)
			{
				udo.U_Sorting = model.U_Sorting;
			}
			double? u_OptCostBatchSize = model.U_OptCostBatchSize;
			if (u_OptCostBatchSize.HasValue)
			{
				IItemCosting itemCosting = udo;
				u_OptCostBatchSize = model.U_OptCostBatchSize;
				itemCosting.U_OptCostBatchSize = (double)u_OptCostBatchSize.Value;
			}
			if (model.U_SavedCostedBomConf != null)
			{
				udo.U_SavedCostedBomConf = model.U_SavedCostedBomConf;
			}
			// Header user fields are handed over before any collection is cleared or filled.
			this.UDFsToUdo(udo, model, true);
			// A null collection is replaced on the model with an empty list, so the loop below
			// simply appends nothing.
			if (model.CostingDetails == null)
			{
				model.CostingDetails = new List<ItemCostingCostingDetails>();
			}
			List<IUDOChildBean> costingDetailsMasterBean = (udo.CostingDetails as IAdvancedUDOChildBean).IMasterBean.Childs;
			// A model with no WithDefauls value counts as false.
			bool? withDefauls = model.WithDefauls;
			// With WithDefauls true, rows already in the new record are kept and the model rows
			// are appended after them; with false or null they are all removed first.
			if (!withDefauls.GetValueOrDefault())
			{
				// All positions are gathered and sorted descending before deletion, so removing a
				// high row never shifts a lower one still waiting to go.
				foreach (int position in from i in from i in costingDetailsMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.CostingDetails.DelRowAtPos(position);
				}
			}
			// Model line numbers are ignored here. For example, an entry with U_LineNum 5 is
			// appended just like one with 0.
			model.CostingDetails.ForEach(delegate(ItemCostingCostingDetails costingDetails)
			{
				// The cursor goes to the last row. A filled last row causes an Add, while an empty
				// one, such as a blank default row, is filled in place.
				udo.CostingDetails.SetCurrentLine(udo.CostingDetails.Count - 1);
				if ((udo.CostingDetails as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.CostingDetails.Add();
					udo.CostingDetails.SetCurrentLine(udo.CostingDetails.Count - 1);
				}
				if (costingDetails.U_Use != null)
				{
					// Fields are written through the collection's cursor, which the two steps
					// above left on the row meant for this entry.
					udo.CostingDetails.U_Use = costingDetails.U_Use;
				}
				if (costingDetails.U_WhsCode != null)
				{
					udo.CostingDetails.U_WhsCode = costingDetails.U_WhsCode;
				}
				if (costingDetails.U_Type != null)
				{
					udo.CostingDetails.U_Type = costingDetails.U_Type;
				}
				if (costingDetails.U_PriceList != null)
				{
					udo.CostingDetails.U_PriceList = costingDetails.U_PriceList;
				}
				double? u_WhenZero = costingDetails.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOHOther;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_FixOHOther = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOHOther;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_VarOHOther = (double)u_WhenZero.Value;
				}
				if (costingDetails.U_Remarks != null)
				{
					udo.CostingDetails.U_Remarks = costingDetails.U_Remarks;
				}
				// Row user fields go to the same cursor row, after its typed fields.
				this.UDFsToUdo(udo.CostingDetails, costingDetails, true);
			});
			if (model.Coproducts == null)
			{
				model.Coproducts = new List<ItemCostingCoproducts>();
			}
			List<IUDOChildBean> coproductsMasterBean = (udo.Coproducts as IAdvancedUDOChildBean).IMasterBean.Childs;
			// WithDefauls is re-read for each collection; null again counts as false.
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				// Coproduct rows are cleared in the same descending order when WithDefauls is not
				// true.
				foreach (int position in from i in from i in coproductsMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.Coproducts.DelRowAtPos(position);
				}
			}
			// Each coproduct entry takes the next free trailing row, keeping the model's order.
			model.Coproducts.ForEach(delegate(ItemCostingCoproducts coproducts)
			{
				udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
				if ((udo.Coproducts as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Coproducts.Add();
					udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
				}
				if (coproducts.U_Use != null)
				{
					udo.Coproducts.U_Use = coproducts.U_Use;
				}
				if (coproducts.U_WhsCode != null)
				{
					udo.Coproducts.U_WhsCode = coproducts.U_WhsCode;
				}
				// Sequence numbers are written only when present; otherwise the new row keeps
				// whatever value it was created with.
				int? u_SequenceNo = coproducts.U_SequenceNo;
				if (u_SequenceNo.HasValue)
				{
					udo.Coproducts.U_SequenceNo = u_SequenceNo.Value;
				}
				if (coproducts.U_ItemCode != null)
				{
					udo.Coproducts.U_ItemCode = coproducts.U_ItemCode;
				}
				if (coproducts.U_Type != null)
				{
					udo.Coproducts.U_Type = coproducts.U_Type;
				}
				if (coproducts.U_PriceList != null)
				{
					udo.Coproducts.U_PriceList = coproducts.U_PriceList;
				}
				double? u_WhenZero = coproducts.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_ItemCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_ItemCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCost;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_RscCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_RscCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_RscCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_FixOHPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_VarOHPrctValue = (double)u_WhenZero.Value;
				}
				if (coproducts.U_Remarks != null)
				{
					udo.Coproducts.U_Remarks = coproducts.U_Remarks;
				}
				this.UDFsToUdo(udo.Coproducts, coproducts, true);
			});
			if (model.Scrap == null)
			{
				model.Scrap = new List<ItemCostingScrap>();
			}
			List<IUDOChildBean> scrapMasterBean = (udo.Scrap as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in scrapMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.Scrap.DelRowAtPos(position);
				}
			}
			// Scrap entries are appended one by one in model order, each through the
			// append-or-reuse cursor step.
			model.Scrap.ForEach(delegate(ItemCostingScrap scrap)
			{
				udo.Scrap.SetCurrentLine(udo.Scrap.Count - 1);
				if ((udo.Scrap as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Scrap.Add();
					udo.Scrap.SetCurrentLine(udo.Scrap.Count - 1);
				}
				if (scrap.U_Use != null)
				{
					udo.Scrap.U_Use = scrap.U_Use;
				}
				if (scrap.U_WhsCode != null)
				{
					udo.Scrap.U_WhsCode = scrap.U_WhsCode;
				}
				int? u_SequenceNo = scrap.U_SequenceNo;
				if (u_SequenceNo.HasValue)
				{
					udo.Scrap.U_SequenceNo = u_SequenceNo.Value;
				}
				if (scrap.U_ItemCode != null)
				{
					udo.Scrap.U_ItemCode = scrap.U_ItemCode;
				}
				if (scrap.U_Type != null)
				{
					udo.Scrap.U_Type = scrap.U_Type;
				}
				if (scrap.U_PriceList != null)
				{
					udo.Scrap.U_PriceList = scrap.U_PriceList;
				}
				double? u_WhenZero = scrap.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_ItemCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_ItemCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCost;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_RscCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_RscCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_RscCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_FixOHPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_VarOHPrctValue = (double)u_WhenZero.Value;
				}
				if (scrap.U_Remarks != null)
				{
					udo.Scrap.U_Remarks = scrap.U_Remarks;
				}
				this.UDFsToUdo(udo.Scrap, scrap, true);
			});
			if (model.RolledCostPrecision == null)
			{
				model.RolledCostPrecision = new List<ItemCostingRolledCostPrecision>();
			}
			List<IUDOChildBean> rolledCostPrecisionMasterBean = (udo.RolledCostPrecision as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in rolledCostPrecisionMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.RolledCostPrecision.DelRowAtPos(position);
				}
			}
			// Rolled-cost entries are appended the same way, with every null field skipped and no
			// line number written.
			model.RolledCostPrecision.ForEach(delegate(ItemCostingRolledCostPrecision rolledCostPrecision)
			{
				udo.RolledCostPrecision.SetCurrentLine(udo.RolledCostPrecision.Count - 1);
				if ((udo.RolledCostPrecision as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.RolledCostPrecision.Add();
					udo.RolledCostPrecision.SetCurrentLine(udo.RolledCostPrecision.Count - 1);
				}
				if (rolledCostPrecision.U_Use != null)
				{
					udo.RolledCostPrecision.U_Use = rolledCostPrecision.U_Use;
				}
				if (rolledCostPrecision.U_RtgCode != null)
				{
					udo.RolledCostPrecision.U_RtgCode = rolledCostPrecision.U_RtgCode;
				}
				if (rolledCostPrecision.U_WhsCode != null)
				{
					udo.RolledCostPrecision.U_WhsCode = rolledCostPrecision.U_WhsCode;
				}
				if (rolledCostPrecision.U_ATLMaterial != null)
				{
					udo.RolledCostPrecision.U_ATLMaterial = rolledCostPrecision.U_ATLMaterial;
				}
				if (rolledCostPrecision.U_ATLResources != null)
				{
					udo.RolledCostPrecision.U_ATLResources = rolledCostPrecision.U_ATLResources;
				}
				if (rolledCostPrecision.U_ATLFixOH != null)
				{
					udo.RolledCostPrecision.U_ATLFixOH = rolledCostPrecision.U_ATLFixOH;
				}
				if (rolledCostPrecision.U_ATLVarOH != null)
				{
					udo.RolledCostPrecision.U_ATLVarOH = rolledCostPrecision.U_ATLVarOH;
				}
				if (rolledCostPrecision.U_ATLTotal != null)
				{
					udo.RolledCostPrecision.U_ATLTotal = rolledCostPrecision.U_ATLTotal;
				}
				if (rolledCostPrecision.U_LLMaterial != null)
				{
					udo.RolledCostPrecision.U_LLMaterial = rolledCostPrecision.U_LLMaterial;
				}
				if (rolledCostPrecision.U_LLResources != null)
				{
					udo.RolledCostPrecision.U_LLResources = rolledCostPrecision.U_LLResources;
				}
				if (rolledCostPrecision.U_LLFixOH != null)
				{
					udo.RolledCostPrecision.U_LLFixOH = rolledCostPrecision.U_LLFixOH;
				}
				if (rolledCostPrecision.U_LLVarOH != null)
				{
					udo.RolledCostPrecision.U_LLVarOH = rolledCostPrecision.U_LLVarOH;
				}
				if (rolledCostPrecision.U_LLTotal != null)
				{
					udo.RolledCostPrecision.U_LLTotal = rolledCostPrecision.U_LLTotal;
				}
				if (rolledCostPrecision.U_CAMaterial != null)
				{
					udo.RolledCostPrecision.U_CAMaterial = rolledCostPrecision.U_CAMaterial;
				}
				if (rolledCostPrecision.U_CAResources != null)
				{
					udo.RolledCostPrecision.U_CAResources = rolledCostPrecision.U_CAResources;
				}
				if (rolledCostPrecision.U_CAFixOH != null)
				{
					udo.RolledCostPrecision.U_CAFixOH = rolledCostPrecision.U_CAFixOH;
				}
				if (rolledCostPrecision.U_CAVarOH != null)
				{
					udo.RolledCostPrecision.U_CAVarOH = rolledCostPrecision.U_CAVarOH;
				}
				if (rolledCostPrecision.U_CATotal != null)
				{
					udo.RolledCostPrecision.U_CATotal = rolledCostPrecision.U_CATotal;
				}
				if (rolledCostPrecision.U_TCMaterial != null)
				{
					udo.RolledCostPrecision.U_TCMaterial = rolledCostPrecision.U_TCMaterial;
				}
				if (rolledCostPrecision.U_TCResources != null)
				{
					udo.RolledCostPrecision.U_TCResources = rolledCostPrecision.U_TCResources;
				}
				if (rolledCostPrecision.U_TCFixOH != null)
				{
					udo.RolledCostPrecision.U_TCFixOH = rolledCostPrecision.U_TCFixOH;
				}
				if (rolledCostPrecision.U_TCVarOH != null)
				{
					udo.RolledCostPrecision.U_TCVarOH = rolledCostPrecision.U_TCVarOH;
				}
				if (rolledCostPrecision.U_TCTotal != null)
				{
					udo.RolledCostPrecision.U_TCTotal = rolledCostPrecision.U_TCTotal;
				}
				this.UDFsToUdo(udo.RolledCostPrecision, rolledCostPrecision, true);
			});
			if (model.OverheadCosts == null)
			{
				model.OverheadCosts = new List<ItemCostingOverheadCosts>();
			}
			List<IUDOChildBean> overheadCostsMasterBean = (udo.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in overheadCostsMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.OverheadCosts.DelRowAtPos(position);
				}
			}
			// Overhead entries are appended with their enums converted by numeric value and their
			// amount written only when present.
			model.OverheadCosts.ForEach(delegate(ItemCostingOverheadCosts overheadCosts)
			{
				udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
				if ((udo.OverheadCosts as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.OverheadCosts.Add();
					udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
				}
				if (overheadCosts.U_WhsCode != null)
				{
					udo.OverheadCosts.U_WhsCode = overheadCosts.U_WhsCode;
				}
				if (overheadCosts.U_OverheadTypeCode != null)
				{
					udo.OverheadCosts.U_OverheadTypeCode = overheadCosts.U_OverheadTypeCode;
				}
				if (overheadCosts.U_OverheadTypeName != null)
				{
					udo.OverheadCosts.U_OverheadTypeName = overheadCosts.U_OverheadTypeName;
				}
				Enums.OverheadTypeItemCosting? u_OverheadType = overheadCosts.U_OverheadType;
				if (u_OverheadType.HasValue)
				{
					udo.OverheadCosts.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadType)(u_OverheadType.Value);
				}
				Enums.OverheadSubtype? u_OverheadSubtype = overheadCosts.U_OverheadSubtype;
				if (u_OverheadSubtype.HasValue)
				{
					udo.OverheadCosts.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadSubtype)(u_OverheadSubtype.Value);
				}
				double? u_Value = overheadCosts.U_Value;
				if (u_Value.HasValue)
				{
					udo.OverheadCosts.U_Value = (double)u_Value.Value;
				}
				this.UDFsToUdo(udo.OverheadCosts, overheadCosts, true);
			});
			if (model.CostedBomLines == null)
			{
				model.CostedBomLines = new List<ItemCostingCostedBomLines>();
			}
			List<IUDOChildBean> costedBomLinesMasterBean = (udo.CostedBomLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in costedBomLinesMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.CostedBomLines.DelRowAtPos(position);
				}
			}
			// Costed BOM entries are appended last. Their model line numbers are not copied, so
			// numbering is whatever the new rows already carry.
			model.CostedBomLines.ForEach(delegate(ItemCostingCostedBomLines costedBomLines)
			{
				udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
				if ((udo.CostedBomLines as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.CostedBomLines.Add();
					udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
				}
				int? u_LineLevel = costedBomLines.U_LineLevel;
				if (u_LineLevel.HasValue)
				{
					udo.CostedBomLines.U_LineLevel = u_LineLevel.Value;
				}
				Enums.CostedBomLineType? u_LineType = costedBomLines.U_LineType;
				if (u_LineType.HasValue)
				{
					udo.CostedBomLines.U_LineType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType)(u_LineType.Value);
				}
				if (costedBomLines.U_Guid != null)
				{
					udo.CostedBomLines.U_Guid = costedBomLines.U_Guid;
				}
				if (costedBomLines.U_ParentGuid != null)
				{
					udo.CostedBomLines.U_ParentGuid = costedBomLines.U_ParentGuid;
				}
				if (costedBomLines.U_ParentBomGuid != null)
				{
					udo.CostedBomLines.U_ParentBomGuid = costedBomLines.U_ParentBomGuid;
				}
				if (costedBomLines.U_BomCode != null)
				{
					udo.CostedBomLines.U_BomCode = costedBomLines.U_BomCode;
				}
				if (costedBomLines.U_ParentBomCode != null)
				{
					udo.CostedBomLines.U_ParentBomCode = costedBomLines.U_ParentBomCode;
				}
				if (costedBomLines.U_BomItemType != null)
				{
					udo.CostedBomLines.U_BomItemType = costedBomLines.U_BomItemType;
				}
				if (costedBomLines.U_BomLineNo != null)
				{
					udo.CostedBomLines.U_BomLineNo = costedBomLines.U_BomLineNo;
				}
				if (costedBomLines.U_RtgLineNo != null)
				{
					udo.CostedBomLines.U_RtgLineNo = costedBomLines.U_RtgLineNo;
				}
				if (costedBomLines.U_OprLineNo != null)
				{
					udo.CostedBomLines.U_OprLineNo = costedBomLines.U_OprLineNo;
				}
				if (costedBomLines.U_SequenceNo != null)
				{
					udo.CostedBomLines.U_SequenceNo = costedBomLines.U_SequenceNo;
				}
				if (costedBomLines.U_ItemCode != null)
				{
					udo.CostedBomLines.U_ItemCode = costedBomLines.U_ItemCode;
				}
				if (costedBomLines.U_RtgCode != null)
				{
					udo.CostedBomLines.U_RtgCode = costedBomLines.U_RtgCode;
				}
				if (costedBomLines.U_OprCode != null)
				{
					udo.CostedBomLines.U_OprCode = costedBomLines.U_OprCode;
				}
				if (costedBomLines.U_RscCode != null)
				{
					udo.CostedBomLines.U_RscCode = costedBomLines.U_RscCode;
				}
				if (costedBomLines.U_RevCode != null)
				{
					udo.CostedBomLines.U_RevCode = costedBomLines.U_RevCode;
				}
				if (costedBomLines.U_WhsCode != null)
				{
					udo.CostedBomLines.U_WhsCode = costedBomLines.U_WhsCode;
				}
				double? u_QuantityEx = costedBomLines.U_QuantityEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_QuantityEx = (double)u_QuantityEx.Value;
				}
				if (costedBomLines.U_InventoryUoM != null)
				{
					udo.CostedBomLines.U_InventoryUoM = costedBomLines.U_InventoryUoM;
				}
				if (costedBomLines.U_RscTime != null)
				{
					udo.CostedBomLines.U_RscTime = costedBomLines.U_RscTime;
				}
				if (costedBomLines.U_RscTimeInSec != null)
				{
					udo.CostedBomLines.U_RscTimeInSec = costedBomLines.U_RscTimeInSec;
				}
				double? u_RscTimeQty = costedBomLines.U_RscTimeQty;
				if (u_RscTimeQty.HasValue)
				{
					udo.CostedBomLines.U_RscTimeQty = (double)u_RscTimeQty.Value;
				}
				if (costedBomLines.U_RscTimeRate != null)
				{
					udo.CostedBomLines.U_RscTimeRate = costedBomLines.U_RscTimeRate;
				}
				if (costedBomLines.U_CostingType != null)
				{
					udo.CostedBomLines.U_CostingType = costedBomLines.U_CostingType;
				}
				if (costedBomLines.U_CostingPriceListId != null)
				{
					udo.CostedBomLines.U_CostingPriceListId = costedBomLines.U_CostingPriceListId;
				}
				u_QuantityEx = costedBomLines.U_ATLMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLTotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLTotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLTotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLTotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CATotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CATotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCTotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCTotalEx = (double)u_QuantityEx.Value;
				}
				this.UDFsToUdo(udo.CostedBomLines, costedBomLines, true);
			});
			// The returned record is the instance passed in, holding the header and all appended
			// rows.
			return udo;
		}

		/// <summary>
		/// Works like FillNew but also writes system values through the string indexer. Those are
		/// the header identity and log fields, U_LineNum on every row, and for costing details
		/// LogInst plus the derived cost and total fields. This lets values read by ToModel be
		/// placed into a new record unchanged, including line numbers.
		/// </summary>
		protected override IItemCosting FillNewExtended(IItemCosting udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting.ItemCosting model)
		{
			// These indexer writes are unconditional, so a null model value is passed to the
			// record as well rather than skipped.
			udo["Code"] = model.Code;
			udo["Name"] = model.Name;
			udo["DocEntry"] = model.DocEntry;
			udo["Object"] = model.Object;
			udo["LogInst"] = model.LogInst;
			udo["UserSign"] = model.UserSign;
			// Past the system fields, the header follows FillNew's rules, skipping null fields
			// except the item code.
			if (model.U_PFVersion != null)
			{
				udo.U_PFVersion = model.U_PFVersion;
			}
			if (model.U_PFDBVersion != null)
			{
				udo.U_PFDBVersion = model.U_PFDBVersion;
			}
			// The item code is written unconditionally, as in FillNew.
			udo.U_ItemCode = model.U_ItemCode;
			if (model.U_RevCode != null)
			{
				udo.U_RevCode = model.U_RevCode;
			}
			if (model.U_CostCategoryCode != null)
			{
				udo.U_CostCategoryCode = model.U_CostCategoryCode;
			}
			if (model.U_Sorting != null)
			{
				udo.U_Sorting = model.U_Sorting;
			}
			double? u_OptCostBatchSize = model.U_OptCostBatchSize;
			if (u_OptCostBatchSize.HasValue)
			{
				IItemCosting itemCosting = udo;
				u_OptCostBatchSize = model.U_OptCostBatchSize;
				itemCosting.U_OptCostBatchSize = (double)u_OptCostBatchSize.Value;
			}
			if (model.U_SavedCostedBomConf != null)
			{
				udo.U_SavedCostedBomConf = model.U_SavedCostedBomConf;
			}
			// Header user fields are handed over only after both the indexer writes and the typed
			// header fields.
			this.UDFsToUdo(udo, model, true);
			if (model.CostingDetails == null)
			{
				model.CostingDetails = new List<ItemCostingCostingDetails>();
			}
			// Same default-row handling as FillNew: a missing WithDefauls counts as false, and
			// false removes all existing rows.
			List<IUDOChildBean> costingDetailsMasterBean = (udo.CostingDetails as IAdvancedUDOChildBean).IMasterBean.Childs;
			bool? withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in costingDetailsMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.CostingDetails.DelRowAtPos(position);
				}
			}
			// Rows are appended in model order. Unlike FillNew, each one also gets its
			// indexer-written values right after its row is selected.
			model.CostingDetails.ForEach(delegate(ItemCostingCostingDetails costingDetails)
			{
				udo.CostingDetails.SetCurrentLine(udo.CostingDetails.Count - 1);
				if ((udo.CostingDetails as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.CostingDetails.Add();
					udo.CostingDetails.SetCurrentLine(udo.CostingDetails.Count - 1);
				}
				// The log field, the percentage-cost values, the subtotals and the total are
				// written only here. Update and FillNew never touch them, so a round trip through
				// ToModel keeps them only on this path.
				udo.CostingDetails["LogInst"] = costingDetails.LogInst;
				udo.CostingDetails["U_FixOHPrctCost"] = costingDetails.U_FixOHPrctCost;
				udo.CostingDetails["U_FixOHSubTotal"] = costingDetails.U_FixOHSubTotal;
				udo.CostingDetails["U_VarOHPrctCost"] = costingDetails.U_VarOHPrctCost;
				udo.CostingDetails["U_VarOHSubTotal"] = costingDetails.U_VarOHSubTotal;
				udo.CostingDetails["U_Total"] = costingDetails.U_Total;
				// The model's line number is copied, so numbers such as 1, 2 and 5 carried from
				// ToModel are written as they are rather than left untouched.
				udo.CostingDetails["U_LineNum"] = costingDetails.U_LineNum;
				if (costingDetails.U_Use != null)
				{
					udo.CostingDetails.U_Use = costingDetails.U_Use;
				}
				if (costingDetails.U_WhsCode != null)
				{
					udo.CostingDetails.U_WhsCode = costingDetails.U_WhsCode;
				}
				if (costingDetails.U_Type != null)
				{
					udo.CostingDetails.U_Type = costingDetails.U_Type;
				}
				if (costingDetails.U_PriceList != null)
				{
					udo.CostingDetails.U_PriceList = costingDetails.U_PriceList;
				}
				double? u_WhenZero = costingDetails.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_FixOHOther;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_FixOHOther = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = costingDetails.U_VarOHOther;
				if (u_WhenZero.HasValue)
				{
					udo.CostingDetails.U_VarOHOther = (double)u_WhenZero.Value;
				}
				if (costingDetails.U_Remarks != null)
				{
					udo.CostingDetails.U_Remarks = costingDetails.U_Remarks;
				}
				this.UDFsToUdo(udo.CostingDetails, costingDetails, true);
			});
			if (model.Coproducts == null)
			{
				model.Coproducts = new List<ItemCostingCoproducts>();
			}
			List<IUDOChildBean> coproductsMasterBean = (udo.Coproducts as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in coproductsMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.Coproducts.DelRowAtPos(position);
				}
			}
			model.Coproducts.ForEach(delegate(ItemCostingCoproducts coproducts)
			{
				udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
				if ((udo.Coproducts as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Coproducts.Add();
					udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
				}
				// For coproducts only U_LineNum goes through the indexer; LogInst and derived
				// values are not written for this collection.
				udo.Coproducts["U_LineNum"] = coproducts.U_LineNum;
				if (coproducts.U_Use != null)
				{
					udo.Coproducts.U_Use = coproducts.U_Use;
				}
				if (coproducts.U_WhsCode != null)
				{
					udo.Coproducts.U_WhsCode = coproducts.U_WhsCode;
				}
				int? u_SequenceNo = coproducts.U_SequenceNo;
				if (u_SequenceNo.HasValue)
				{
					udo.Coproducts.U_SequenceNo = u_SequenceNo.Value;
				}
				if (coproducts.U_ItemCode != null)
				{
					udo.Coproducts.U_ItemCode = coproducts.U_ItemCode;
				}
				if (coproducts.U_Type != null)
				{
					udo.Coproducts.U_Type = coproducts.U_Type;
				}
				if (coproducts.U_PriceList != null)
				{
					udo.Coproducts.U_PriceList = coproducts.U_PriceList;
				}
				double? u_WhenZero = coproducts.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_ItemCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_ItemCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_ItemCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCost;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_RscCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_RscCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_RscCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_RscCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_FixOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_FixOHPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = coproducts.U_VarOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Coproducts.U_VarOHPrctValue = (double)u_WhenZero.Value;
				}
				if (coproducts.U_Remarks != null)
				{
					udo.Coproducts.U_Remarks = coproducts.U_Remarks;
				}
				this.UDFsToUdo(udo.Coproducts, coproducts, true);
			});
			if (model.Scrap == null)
			{
				model.Scrap = new List<ItemCostingScrap>();
			}
			List<IUDOChildBean> scrapMasterBean = (udo.Scrap as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in scrapMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.Scrap.DelRowAtPos(position);
				}
			}
			model.Scrap.ForEach(delegate(ItemCostingScrap scrap)
			{
				udo.Scrap.SetCurrentLine(udo.Scrap.Count - 1);
				if ((udo.Scrap as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Scrap.Add();
					udo.Scrap.SetCurrentLine(udo.Scrap.Count - 1);
				}
				// Scrap rows likewise get only their line number through the indexer before the
				// typed fields.
				udo.Scrap["U_LineNum"] = scrap.U_LineNum;
				if (scrap.U_Use != null)
				{
					udo.Scrap.U_Use = scrap.U_Use;
				}
				if (scrap.U_WhsCode != null)
				{
					udo.Scrap.U_WhsCode = scrap.U_WhsCode;
				}
				int? u_SequenceNo = scrap.U_SequenceNo;
				if (u_SequenceNo.HasValue)
				{
					udo.Scrap.U_SequenceNo = u_SequenceNo.Value;
				}
				if (scrap.U_ItemCode != null)
				{
					udo.Scrap.U_ItemCode = scrap.U_ItemCode;
				}
				if (scrap.U_Type != null)
				{
					udo.Scrap.U_Type = scrap.U_Type;
				}
				if (scrap.U_PriceList != null)
				{
					udo.Scrap.U_PriceList = scrap.U_PriceList;
				}
				double? u_WhenZero = scrap.U_WhenZero;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_WhenZero = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCost;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_ItemCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_ItemCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_ItemCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_ItemCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCost;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_RscCost = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCostPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_RscCostPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_RscCostPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_RscCostPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOH;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_FixOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_FixOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_FixOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_FixOHPrctValue = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOH;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_VarOH = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOHPrct;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_VarOHPrct = (double)u_WhenZero.Value;
				}
				u_WhenZero = scrap.U_VarOHPrctValue;
				if (u_WhenZero.HasValue)
				{
					udo.Scrap.U_VarOHPrctValue = (double)u_WhenZero.Value;
				}
				if (scrap.U_Remarks != null)
				{
					udo.Scrap.U_Remarks = scrap.U_Remarks;
				}
				this.UDFsToUdo(udo.Scrap, scrap, true);
			});
			if (model.RolledCostPrecision == null)
			{
				model.RolledCostPrecision = new List<ItemCostingRolledCostPrecision>();
			}
			List<IUDOChildBean> rolledCostPrecisionMasterBean = (udo.RolledCostPrecision as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in rolledCostPrecisionMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.RolledCostPrecision.DelRowAtPos(position);
				}
			}
			model.RolledCostPrecision.ForEach(delegate(ItemCostingRolledCostPrecision rolledCostPrecision)
			{
				udo.RolledCostPrecision.SetCurrentLine(udo.RolledCostPrecision.Count - 1);
				if ((udo.RolledCostPrecision as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.RolledCostPrecision.Add();
					udo.RolledCostPrecision.SetCurrentLine(udo.RolledCostPrecision.Count - 1);
				}
				// Rolled-cost rows receive their line number through the indexer; all other fields
				// follow the null-skipping rule.
				udo.RolledCostPrecision["U_LineNum"] = rolledCostPrecision.U_LineNum;
				if (rolledCostPrecision.U_Use != null)
				{
					udo.RolledCostPrecision.U_Use = rolledCostPrecision.U_Use;
				}
				if (rolledCostPrecision.U_RtgCode != null)
				{
					udo.RolledCostPrecision.U_RtgCode = rolledCostPrecision.U_RtgCode;
				}
				if (rolledCostPrecision.U_WhsCode != null)
				{
					udo.RolledCostPrecision.U_WhsCode = rolledCostPrecision.U_WhsCode;
				}
				if (rolledCostPrecision.U_ATLMaterial != null)
				{
					udo.RolledCostPrecision.U_ATLMaterial = rolledCostPrecision.U_ATLMaterial;
				}
				if (rolledCostPrecision.U_ATLResources != null)
				{
					udo.RolledCostPrecision.U_ATLResources = rolledCostPrecision.U_ATLResources;
				}
				if (rolledCostPrecision.U_ATLFixOH != null)
				{
					udo.RolledCostPrecision.U_ATLFixOH = rolledCostPrecision.U_ATLFixOH;
				}
				if (rolledCostPrecision.U_ATLVarOH != null)
				{
					udo.RolledCostPrecision.U_ATLVarOH = rolledCostPrecision.U_ATLVarOH;
				}
				if (rolledCostPrecision.U_ATLTotal != null)
				{
					udo.RolledCostPrecision.U_ATLTotal = rolledCostPrecision.U_ATLTotal;
				}
				if (rolledCostPrecision.U_LLMaterial != null)
				{
					udo.RolledCostPrecision.U_LLMaterial = rolledCostPrecision.U_LLMaterial;
				}
				if (rolledCostPrecision.U_LLResources != null)
				{
					udo.RolledCostPrecision.U_LLResources = rolledCostPrecision.U_LLResources;
				}
				if (rolledCostPrecision.U_LLFixOH != null)
				{
					udo.RolledCostPrecision.U_LLFixOH = rolledCostPrecision.U_LLFixOH;
				}
				if (rolledCostPrecision.U_LLVarOH != null)
				{
					udo.RolledCostPrecision.U_LLVarOH = rolledCostPrecision.U_LLVarOH;
				}
				if (rolledCostPrecision.U_LLTotal != null)
				{
					udo.RolledCostPrecision.U_LLTotal = rolledCostPrecision.U_LLTotal;
				}
				if (rolledCostPrecision.U_CAMaterial != null)
				{
					udo.RolledCostPrecision.U_CAMaterial = rolledCostPrecision.U_CAMaterial;
				}
				if (rolledCostPrecision.U_CAResources != null)
				{
					udo.RolledCostPrecision.U_CAResources = rolledCostPrecision.U_CAResources;
				}
				if (rolledCostPrecision.U_CAFixOH != null)
				{
					udo.RolledCostPrecision.U_CAFixOH = rolledCostPrecision.U_CAFixOH;
				}
				if (rolledCostPrecision.U_CAVarOH != null)
				{
					udo.RolledCostPrecision.U_CAVarOH = rolledCostPrecision.U_CAVarOH;
				}
				if (rolledCostPrecision.U_CATotal != null)
				{
					udo.RolledCostPrecision.U_CATotal = rolledCostPrecision.U_CATotal;
				}
				if (rolledCostPrecision.U_TCMaterial != null)
				{
					udo.RolledCostPrecision.U_TCMaterial = rolledCostPrecision.U_TCMaterial;
				}
				if (rolledCostPrecision.U_TCResources != null)
				{
					udo.RolledCostPrecision.U_TCResources = rolledCostPrecision.U_TCResources;
				}
				if (rolledCostPrecision.U_TCFixOH != null)
				{
					udo.RolledCostPrecision.U_TCFixOH = rolledCostPrecision.U_TCFixOH;
				}
				if (rolledCostPrecision.U_TCVarOH != null)
				{
					udo.RolledCostPrecision.U_TCVarOH = rolledCostPrecision.U_TCVarOH;
				}
				if (rolledCostPrecision.U_TCTotal != null)
				{
					udo.RolledCostPrecision.U_TCTotal = rolledCostPrecision.U_TCTotal;
				}
				this.UDFsToUdo(udo.RolledCostPrecision, rolledCostPrecision, true);
			});
			if (model.OverheadCosts == null)
			{
				model.OverheadCosts = new List<ItemCostingOverheadCosts>();
			}
			List<IUDOChildBean> overheadCostsMasterBean = (udo.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in overheadCostsMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.OverheadCosts.DelRowAtPos(position);
				}
			}
			model.OverheadCosts.ForEach(delegate(ItemCostingOverheadCosts overheadCosts)
			{
				udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
				if ((udo.OverheadCosts as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.OverheadCosts.Add();
					udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
				}
				// Overhead rows get their line number here, the only field on these rows written
				// even when null.
				udo.OverheadCosts["U_LineNum"] = overheadCosts.U_LineNum;
				if (overheadCosts.U_WhsCode != null)
				{
					udo.OverheadCosts.U_WhsCode = overheadCosts.U_WhsCode;
				}
				if (overheadCosts.U_OverheadTypeCode != null)
				{
					udo.OverheadCosts.U_OverheadTypeCode = overheadCosts.U_OverheadTypeCode;
				}
				if (overheadCosts.U_OverheadTypeName != null)
				{
					udo.OverheadCosts.U_OverheadTypeName = overheadCosts.U_OverheadTypeName;
				}
				Enums.OverheadTypeItemCosting? u_OverheadType = overheadCosts.U_OverheadType;
				if (u_OverheadType.HasValue)
				{
					udo.OverheadCosts.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadType)(u_OverheadType.Value);
				}
				Enums.OverheadSubtype? u_OverheadSubtype = overheadCosts.U_OverheadSubtype;
				if (u_OverheadSubtype.HasValue)
				{
					udo.OverheadCosts.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadSubtype)(u_OverheadSubtype.Value);
				}
				double? u_Value = overheadCosts.U_Value;
				if (u_Value.HasValue)
				{
					udo.OverheadCosts.U_Value = (double)u_Value.Value;
				}
				this.UDFsToUdo(udo.OverheadCosts, overheadCosts, true);
			});
			if (model.CostedBomLines == null)
			{
				model.CostedBomLines = new List<ItemCostingCostedBomLines>();
			}
			List<IUDOChildBean> costedBomLinesMasterBean = (udo.CostedBomLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			withDefauls = model.WithDefauls;
			if (!withDefauls.GetValueOrDefault())
			{
				foreach (int position in from i in from i in costedBomLinesMasterBean
				select (i as IAdvancedUDOChildBean).CurrentPosition
				orderby i descending
				select i)
				{
					udo.CostedBomLines.DelRowAtPos(position);
				}
			}
			model.CostedBomLines.ForEach(delegate(ItemCostingCostedBomLines costedBomLines)
			{
				udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
				if ((udo.CostedBomLines as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.CostedBomLines.Add();
					udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
				}
				// Costed BOM rows get their line number before level, type and the rest, so each
				// appended line keeps the number it had in the model.
				udo.CostedBomLines["U_LineNum"] = costedBomLines.U_LineNum;
				int? u_LineLevel = costedBomLines.U_LineLevel;
				if (u_LineLevel.HasValue)
				{
					udo.CostedBomLines.U_LineLevel = u_LineLevel.Value;
				}
				Enums.CostedBomLineType? u_LineType = costedBomLines.U_LineType;
				if (u_LineType.HasValue)
				{
					udo.CostedBomLines.U_LineType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType)(u_LineType.Value);
				}
				if (costedBomLines.U_Guid != null)
				{
					udo.CostedBomLines.U_Guid = costedBomLines.U_Guid;
				}
				if (costedBomLines.U_ParentGuid != null)
				{
					udo.CostedBomLines.U_ParentGuid = costedBomLines.U_ParentGuid;
				}
				if (costedBomLines.U_ParentBomGuid != null)
				{
					udo.CostedBomLines.U_ParentBomGuid = costedBomLines.U_ParentBomGuid;
				}
				if (costedBomLines.U_BomCode != null)
				{
					udo.CostedBomLines.U_BomCode = costedBomLines.U_BomCode;
				}
				if (costedBomLines.U_ParentBomCode != null)
				{
					udo.CostedBomLines.U_ParentBomCode = costedBomLines.U_ParentBomCode;
				}
				if (costedBomLines.U_BomItemType != null)
				{
					udo.CostedBomLines.U_BomItemType = costedBomLines.U_BomItemType;
				}
				if (costedBomLines.U_BomLineNo != null)
				{
					udo.CostedBomLines.U_BomLineNo = costedBomLines.U_BomLineNo;
				}
				if (costedBomLines.U_RtgLineNo != null)
				{
					udo.CostedBomLines.U_RtgLineNo = costedBomLines.U_RtgLineNo;
				}
				if (costedBomLines.U_OprLineNo != null)
				{
					udo.CostedBomLines.U_OprLineNo = costedBomLines.U_OprLineNo;
				}
				if (costedBomLines.U_SequenceNo != null)
				{
					udo.CostedBomLines.U_SequenceNo = costedBomLines.U_SequenceNo;
				}
				if (costedBomLines.U_ItemCode != null)
				{
					udo.CostedBomLines.U_ItemCode = costedBomLines.U_ItemCode;
				}
				if (costedBomLines.U_RtgCode != null)
				{
					udo.CostedBomLines.U_RtgCode = costedBomLines.U_RtgCode;
				}
				if (costedBomLines.U_OprCode != null)
				{
					udo.CostedBomLines.U_OprCode = costedBomLines.U_OprCode;
				}
				if (costedBomLines.U_RscCode != null)
				{
					udo.CostedBomLines.U_RscCode = costedBomLines.U_RscCode;
				}
				if (costedBomLines.U_RevCode != null)
				{
					udo.CostedBomLines.U_RevCode = costedBomLines.U_RevCode;
				}
				if (costedBomLines.U_WhsCode != null)
				{
					udo.CostedBomLines.U_WhsCode = costedBomLines.U_WhsCode;
				}
				double? u_QuantityEx = costedBomLines.U_QuantityEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_QuantityEx = (double)u_QuantityEx.Value;
				}
				if (costedBomLines.U_InventoryUoM != null)
				{
					udo.CostedBomLines.U_InventoryUoM = costedBomLines.U_InventoryUoM;
				}
				if (costedBomLines.U_RscTime != null)
				{
					udo.CostedBomLines.U_RscTime = costedBomLines.U_RscTime;
				}
				if (costedBomLines.U_RscTimeInSec != null)
				{
					udo.CostedBomLines.U_RscTimeInSec = costedBomLines.U_RscTimeInSec;
				}
				double? u_RscTimeQty = costedBomLines.U_RscTimeQty;
				if (u_RscTimeQty.HasValue)
				{
					udo.CostedBomLines.U_RscTimeQty = (double)u_RscTimeQty.Value;
				}
				if (costedBomLines.U_RscTimeRate != null)
				{
					udo.CostedBomLines.U_RscTimeRate = costedBomLines.U_RscTimeRate;
				}
				if (costedBomLines.U_CostingType != null)
				{
					udo.CostedBomLines.U_CostingType = costedBomLines.U_CostingType;
				}
				if (costedBomLines.U_CostingPriceListId != null)
				{
					udo.CostedBomLines.U_CostingPriceListId = costedBomLines.U_CostingPriceListId;
				}
				u_QuantityEx = costedBomLines.U_ATLMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_ATLTotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_ATLTotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_LLTotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_LLTotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CAVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CAVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_CATotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_CATotalEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCMaterialEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCMaterialEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCResourcesEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCResourcesEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCFixOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCFixOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCVarOHEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCVarOHEx = (double)u_QuantityEx.Value;
				}
				u_QuantityEx = costedBomLines.U_TCTotalEx;
				if (u_QuantityEx.HasValue)
				{
					udo.CostedBomLines.U_TCTotalEx = (double)u_QuantityEx.Value;
				}
				this.UDFsToUdo(udo.CostedBomLines, costedBomLines, true);
			});
			// The record is returned with all six collections appended and every indexer-written
			// value in place.
			return udo;
		}
	}
}
