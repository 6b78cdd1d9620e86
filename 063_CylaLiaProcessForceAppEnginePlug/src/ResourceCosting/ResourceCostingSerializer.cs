/*
 * Converts between a resource costing bean, which has two child row collections (Costs and
 * OverheadCosts), and a plain model, in both directions. ToModel copies the header, the
 * user-defined fields and every filled child row into new model lists. Update writes non-null
 * model values onto an existing bean. It deletes bean rows that the model no longer lists or that
 * are empty, then edits rows matched by U_LineNum and appends rows whose U_LineNum is 0. FillNew
 * and FillNewExtended append every model row to a new bean. FillNewExtended also writes system,
 * computed and line-number fields through the string indexer. Each child collection works through
 * a cursor: SetCurrentLine selects a row, and property writes on the collection go to that row.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCosting
{
    /// <summary>
    /// Specializes ProcessForceUdoBeanSerializer for this model and the IResourceCosting bean; the
    /// UDFsToModel and UDFsToUdo helpers called below come from that base class.
    /// </summary>
    public class ResourceCostingSerializer :
        ProcessForceUdoBeanSerializer<Models.Models.ResourceCosting.ResourceCosting, IResourceCosting>
    {
        /// <summary>
        /// Only reads the bean; header fields are copied one to one, including Code, Name,
        /// DocEntry, Object, LogInst and UserSign, which Update and FillNew never write back.
        /// </summary>
        public override Models.Models.ResourceCosting.ResourceCosting ToModel(IResourceCosting udo)
        {
            var model = new Models.Models.ResourceCosting.ResourceCosting();

            model.Code = udo.Code;

            model.Name = udo.Name;

            model.DocEntry = udo.DocEntry;

            model.Object = udo.Object;

            model.LogInst = udo.LogInst;

            model.UserSign = udo.UserSign;

            model.U_PFVersion = udo.U_PFVersion;

            model.U_PFDBVersion = udo.U_PFDBVersion;

            model.U_RscCode = udo.U_RscCode;

            model.U_CostCategoryCode = udo.U_CostCategoryCode;

            model.U_Sorting = udo.U_Sorting;

            UDFsToModel(udo, model);

            // The list is created even when the bean has no filled rows, so callers get an empty
            // list rather than null. Rows failing IsRowFilled are skipped, so a bean holding two
            // filled rows and one blank row yields two entries.
            model.Costs = new List<ResourceCostingCosts>();
            udo.Costs
                .Where(udoCosts => (udoCosts as IAdvancedUDOChildBean).IsRowFilled())
                .ToList().ForEach(udoCosts =>
                {
                    var modelCosts = new ResourceCostingCosts();

                    // Adding before filling is harmless because the list holds the reference, so
                    // the fields set afterwards appear in the list entry.
                    model.Costs.Add(modelCosts);

                    modelCosts.U_CostType = udoCosts.U_CostType;

                    modelCosts.U_HourRate = udoCosts.U_HourRate;

                    modelCosts.U_FixOH = udoCosts.U_FixOH;

                    modelCosts.U_FixOHPrct = udoCosts.U_FixOHPrct;

                    // The percentage-cost, subtotal and total columns are read here, but Update
                    // and FillNew never write them; only FillNewExtended sets them.
                    modelCosts.U_FixOHPrctCost = udoCosts.U_FixOHPrctCost;

                    modelCosts.U_FixOHOther = udoCosts.U_FixOHOther;

                    modelCosts.U_FixOHSubTotal = udoCosts.U_FixOHSubTotal;

                    modelCosts.U_VarOH = udoCosts.U_VarOH;

                    modelCosts.U_VarOHPrct = udoCosts.U_VarOHPrct;

                    modelCosts.U_VarOHPrctCost = udoCosts.U_VarOHPrctCost;

                    modelCosts.U_VarOHOther = udoCosts.U_VarOHOther;

                    modelCosts.U_VarOHSubTotal = udoCosts.U_VarOHSubTotal;

                    modelCosts.U_Total = udoCosts.U_Total;

                    modelCosts.U_Remarks = udoCosts.U_Remarks;

                    // U_LineNum is carried into the model because Update matches existing rows on
                    // it.
                    modelCosts.U_LineNum = udoCosts.U_LineNum;



                    UDFsToModel(udoCosts, modelCosts);

                });

            // Same rules as Costs: always a non-null list, and blank rows are left out.
            model.OverheadCosts = new List<ResourceCostingOverheadCosts>();
            udo.OverheadCosts
                .Where(udoOverheadCosts => (udoOverheadCosts as IAdvancedUDOChildBean).IsRowFilled())
                .ToList().ForEach(udoOverheadCosts =>
                {
                    var modelOverheadCosts = new ResourceCostingOverheadCosts();

                    model.OverheadCosts.Add(modelOverheadCosts);

                    // Enums are converted by numeric cast between the API enum and the model enum,
                    // so a member maps to whichever member has the same underlying number.
                    modelOverheadCosts.U_ResourceTimeType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceTimeType?)(udoOverheadCosts.U_ResourceTimeType);

                    modelOverheadCosts.U_OverheadTypeCode = udoOverheadCosts.U_OverheadTypeCode;

                    modelOverheadCosts.U_OverheadTypeName = udoOverheadCosts.U_OverheadTypeName;

                    modelOverheadCosts.U_OverheadType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OverheadTypeResourceCosting?)(udoOverheadCosts.U_OverheadType);

                    modelOverheadCosts.U_OverheadSubtype = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OverheadSubtypeResourceCosting?)(udoOverheadCosts.U_OverheadSubtype);

                    modelOverheadCosts.U_Value = udoOverheadCosts.U_Value;

                    modelOverheadCosts.U_LineNum = udoOverheadCosts.U_LineNum;



                    UDFsToModel(udoOverheadCosts, modelOverheadCosts);

                });

            return model;
        }

        /// <summary>
        /// Changes the given bean in place: header fields first, then Costs, then OverheadCosts,
        /// each child collection by deleting stale rows before editing or appending.
        /// </summary>
        public override IResourceCosting Update(IResourceCosting udo, Models.Models.ResourceCosting.ResourceCosting model)
        {
            // Null fields are skipped so an update keeps their stored values.
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;

            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;

            if (model.U_RscCode != null)
                udo.U_RscCode = model.U_RscCode;

            if (model.U_CostCategoryCode != null)
                udo.U_CostCategoryCode = model.U_CostCategoryCode;

            if (model.U_Sorting != null)
                udo.U_Sorting = model.U_Sorting;

            UDFsToUdo(udo, model, true);

            // A null Costs list is replaced by an empty one on the caller's model, which makes the
            // deletion step below remove every existing cost row.
            if (model.Costs == null)
                model.Costs = new List<ResourceCostingCosts>();

            // Childs gives every child row of the bean, not only the cursor row, so it serves both
            // for the deletion pass and for lookup by U_LineNum.
            var costsMasterBean = (udo.Costs as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model row carries its U_LineNum or when it is blank.
            // Positions are materialized with ToList before any deletion and removed from highest
            // to lowest, because removing a row shifts the rows after it: for positions 1 and 3,
            // deleting 3 first leaves 1 in place, whereas deleting 1 first would move the old row
            // 3 to position 2.
            costsMasterBean
                .Where(childBean =>
                    !model.Costs.Any(costs => childBean.U_LineNum == costs.U_LineNum)
                    ||
                    !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => udo.Costs.DelRowAtPos(i));

            model.Costs.ForEach(costs =>
            {
                IResourceCostingCosts udoCosts = null;
                // U_LineNum 0 marks a new row. The cursor moves to the last row, which is reused
                // if blank; otherwise a row is added and selected. With two filled rows, Add makes
                // Count 3 and the cursor moves to index 2.
                if (costs.U_LineNum == 0)
                {
                    udo.Costs.SetCurrentLine(udo.Costs.Count - 1);
                    if ((udo.Costs as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Costs.Add();
                        udo.Costs.SetCurrentLine(udo.Costs.Count - 1);
                    }
                    udoCosts = udo.Costs;
                }
                else
                {
                    udoCosts = costsMasterBean.FirstOrDefault(childBean =>
                        childBean.U_LineNum == costs.U_LineNum) as IResourceCostingCosts;
                    if (udoCosts == null)
                        throw new NotFoundException(
                            $"{typeof(IResourceCostingCosts)}.{nameof(IResourceCostingCosts.U_LineNum)}", $"{costs.U_LineNum}");
                }

                // Null model values leave the stored value untouched, so a partial model only
                // changes the fields it carries.
                if (costs.U_CostType != null)
                    udoCosts.U_CostType = costs.U_CostType;

                // The explicit cast turns the checked nullable model value into the bean's double.
                if (costs.U_HourRate != null)
                    udoCosts.U_HourRate = (double)costs.U_HourRate;

                if (costs.U_FixOH != null)
                    udoCosts.U_FixOH = (double)costs.U_FixOH;

                if (costs.U_FixOHPrct != null)
                    udoCosts.U_FixOHPrct = (double)costs.U_FixOHPrct;

                if (costs.U_FixOHOther != null)
                    udoCosts.U_FixOHOther = (double)costs.U_FixOHOther;

                if (costs.U_VarOH != null)
                    udoCosts.U_VarOH = (double)costs.U_VarOH;

                if (costs.U_VarOHPrct != null)
                    udoCosts.U_VarOHPrct = (double)costs.U_VarOHPrct;

                if (costs.U_VarOHOther != null)
                    udoCosts.U_VarOHOther = (double)costs.U_VarOHOther;

                if (costs.U_Remarks != null)
                    udoCosts.U_Remarks = costs.U_Remarks;


                // Remaining user-defined fields of the row go through the base helper after the
                // typed fields.
                UDFsToUdo(udoCosts, costs, true);

            });

            // Same handling as Costs: a null list clears every overhead row.
            if (model.OverheadCosts == null)
                model.OverheadCosts = new List<ResourceCostingOverheadCosts>();

            var overheadCostsMasterBean = (udo.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same deletion rule as for Costs: rows missing from the model or blank are removed,
            // highest position first.
            overheadCostsMasterBean
                .Where(childBean =>
                    !model.OverheadCosts.Any(overheadCosts => childBean.U_LineNum == overheadCosts.U_LineNum)
                    ||
                    !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => udo.OverheadCosts.DelRowAtPos(i));

            model.OverheadCosts.ForEach(overheadCosts =>
            {
                IResourceCostingOverheadCosts udoOverheadCosts = null;
                // Zero appends at the end, reusing a blank last row; any other number must match
                // an existing row.
                if (overheadCosts.U_LineNum == 0)
                {
                    udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
                    if ((udo.OverheadCosts as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.OverheadCosts.Add();
                        udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
                    }
                    udoOverheadCosts = udo.OverheadCosts;
                }
                else
                {
                    // A number absent from the bean throws NotFoundException for the overhead row
                    // type.
                    udoOverheadCosts = overheadCostsMasterBean.FirstOrDefault(childBean =>
                        childBean.U_LineNum == overheadCosts.U_LineNum) as IResourceCostingOverheadCosts;
                    if (udoOverheadCosts == null)
                        throw new NotFoundException(
                            $"{typeof(IResourceCostingOverheadCosts)}.{nameof(IResourceCostingOverheadCosts.U_LineNum)}", $"{overheadCosts.U_LineNum}");
                }

                // The model enum is cast back to the API enum by underlying number, the reverse of
                // the ToModel conversion.
                if (overheadCosts.U_ResourceTimeType != null)
                    udoOverheadCosts.U_ResourceTimeType = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.ResourceTimeType)overheadCosts.U_ResourceTimeType;

                if (overheadCosts.U_OverheadTypeCode != null)
                    udoOverheadCosts.U_OverheadTypeCode = overheadCosts.U_OverheadTypeCode;

                if (overheadCosts.U_OverheadTypeName != null)
                    udoOverheadCosts.U_OverheadTypeName = overheadCosts.U_OverheadTypeName;

                if (overheadCosts.U_OverheadType != null)
                    udoOverheadCosts.U_OverheadType = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadType)overheadCosts.U_OverheadType;

                if (overheadCosts.U_OverheadSubtype != null)
                    udoOverheadCosts.U_OverheadSubtype = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadSubtype)overheadCosts.U_OverheadSubtype;

                if (overheadCosts.U_Value != null)
                    udoOverheadCosts.U_Value = (double)overheadCosts.U_Value;


                UDFsToUdo(udoOverheadCosts, overheadCosts, true);

            });

            // The same bean instance comes back, now changed; nothing here saves it.
            return udo;
        }

        /// <summary>
        /// Fills a new bean: header values, then child rows. Unlike Update there is no matching on
        /// U_LineNum, and every model row is appended.
        /// </summary>
        public override IResourceCosting FillNew(IResourceCosting udo, Models.Models.ResourceCosting.ResourceCosting model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;

            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;

            // U_RscCode is assigned even when null, unlike the guarded header fields around it.
            udo.U_RscCode = model.U_RscCode;

            if (model.U_CostCategoryCode != null)
                udo.U_CostCategoryCode = model.U_CostCategoryCode;

            if (model.U_Sorting != null)
                udo.U_Sorting = model.U_Sorting;

            UDFsToUdo(udo, model, true);

            // A null list becomes empty on the caller's model, so no cost rows are appended.
            if (model.Costs == null)
                model.Costs = new List<ResourceCostingCosts>();

            var costsMasterBean = (udo.Costs as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing cost row is removed first, highest
            // position first. When it is true, rows already on the bean stay and model rows are
            // appended after them.
            if (!model.WithDefauls.Value)
                costsMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => udo.Costs.DelRowAtPos(i));

            // Each model row goes to the end; the model's U_LineNum is not written here.
            model.Costs.ForEach(costs =>
            {
                // Selecting the last row and adding only if it is filled means a blank row left on
                // the bean is filled instead of leaving it empty ahead of the new one.
                udo.Costs.SetCurrentLine(udo.Costs.Count - 1);
                if ((udo.Costs as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Costs.Add();
                    udo.Costs.SetCurrentLine(udo.Costs.Count - 1);
                }

                if (costs.U_CostType != null)
                    udo.Costs.U_CostType = costs.U_CostType;

                if (costs.U_HourRate != null)
                    udo.Costs.U_HourRate = (double)costs.U_HourRate;

                if (costs.U_FixOH != null)
                    udo.Costs.U_FixOH = (double)costs.U_FixOH;

                if (costs.U_FixOHPrct != null)
                    udo.Costs.U_FixOHPrct = (double)costs.U_FixOHPrct;

                if (costs.U_FixOHOther != null)
                    udo.Costs.U_FixOHOther = (double)costs.U_FixOHOther;

                if (costs.U_VarOH != null)
                    udo.Costs.U_VarOH = (double)costs.U_VarOH;

                if (costs.U_VarOHPrct != null)
                    udo.Costs.U_VarOHPrct = (double)costs.U_VarOHPrct;

                if (costs.U_VarOHOther != null)
                    udo.Costs.U_VarOHOther = (double)costs.U_VarOHOther;

                if (costs.U_Remarks != null)
                    udo.Costs.U_Remarks = costs.U_Remarks;


                // Row-level user-defined fields are written to the row under the cursor, which is
                // the one just selected.
                UDFsToUdo(udo.Costs, costs, true);

            });

            if (model.OverheadCosts == null)
                model.OverheadCosts = new List<ResourceCostingOverheadCosts>();

            var overheadCostsMasterBean = (udo.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same WithDefauls rule as for Costs, applied to overhead rows.
            if (!model.WithDefauls.Value)
                overheadCostsMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => udo.OverheadCosts.DelRowAtPos(i));

            // Overhead rows are appended the same way as cost rows, one per model entry, in list
            // order.
            model.OverheadCosts.ForEach(overheadCosts =>
            {
                udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
                if ((udo.OverheadCosts as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OverheadCosts.Add();
                    udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
                }

                if (overheadCosts.U_ResourceTimeType != null)
                    udo.OverheadCosts.U_ResourceTimeType = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.ResourceTimeType)overheadCosts.U_ResourceTimeType;

                if (overheadCosts.U_OverheadTypeCode != null)
                    udo.OverheadCosts.U_OverheadTypeCode = overheadCosts.U_OverheadTypeCode;

                if (overheadCosts.U_OverheadTypeName != null)
                    udo.OverheadCosts.U_OverheadTypeName = overheadCosts.U_OverheadTypeName;

                if (overheadCosts.U_OverheadType != null)
                    udo.OverheadCosts.U_OverheadType = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadType)overheadCosts.U_OverheadType;

                if (overheadCosts.U_OverheadSubtype != null)
                    udo.OverheadCosts.U_OverheadSubtype = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadSubtype)overheadCosts.U_OverheadSubtype;

                if (overheadCosts.U_Value != null)
                    udo.OverheadCosts.U_Value = (double)overheadCosts.U_Value;


                // User-defined fields go to the overhead row under the cursor.
                UDFsToUdo(udo.OverheadCosts, overheadCosts, true);

            });

            return udo;
        }


        /// <summary>
        /// Works like FillNew, but also writes the header system fields and, for child rows, the
        /// computed totals and U_LineNum. These values are written through the string indexer, so
        /// fields that ToModel reads and FillNew skips are carried over as well.
        /// </summary>
        protected override IResourceCosting FillNewExtended(IResourceCosting udo, Models.Models.ResourceCosting.ResourceCosting model)
        {


            // The indexer is keyed by the interface member name, and the value is written
            // unconditionally, null included.
            udo[nameof(IResourceCosting.Code)] = model.Code;

            udo[nameof(IResourceCosting.Name)] = model.Name;

            udo[nameof(IResourceCosting.DocEntry)] = model.DocEntry;

            udo[nameof(IResourceCosting.Object)] = model.Object;

            udo[nameof(IResourceCosting.LogInst)] = model.LogInst;

            udo[nameof(IResourceCosting.UserSign)] = model.UserSign;

            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;

            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;

            // As in FillNew, U_RscCode is assigned even when null.
            udo.U_RscCode = model.U_RscCode;

            if (model.U_CostCategoryCode != null)
                udo.U_CostCategoryCode = model.U_CostCategoryCode;

            if (model.U_Sorting != null)
                udo.U_Sorting = model.U_Sorting;

            UDFsToUdo(udo, model, true);

            if (model.Costs == null)
                model.Costs = new List<ResourceCostingCosts>();

            var costsMasterBean = (udo.Costs as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same WithDefauls clearing as in FillNew.
            if (!model.WithDefauls.Value)
                costsMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => udo.Costs.DelRowAtPos(i));

            model.Costs.ForEach(costs =>
            {
                // The cursor handling is the same as in FillNew: reuse a blank last row, otherwise
                // add and select a new one.
                udo.Costs.SetCurrentLine(udo.Costs.Count - 1);
                if ((udo.Costs as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Costs.Add();
                    udo.Costs.SetCurrentLine(udo.Costs.Count - 1);
                }

                // These computed columns and U_LineNum are written without a null check, before
                // the guarded typed fields, so a null in the model is passed through as null.
                udo.Costs[nameof(IResourceCostingCosts.U_FixOHPrctCost)] = costs.U_FixOHPrctCost;
                udo.Costs[nameof(IResourceCostingCosts.U_FixOHSubTotal)] = costs.U_FixOHSubTotal;
                udo.Costs[nameof(IResourceCostingCosts.U_VarOHPrctCost)] = costs.U_VarOHPrctCost;
                udo.Costs[nameof(IResourceCostingCosts.U_VarOHSubTotal)] = costs.U_VarOHSubTotal;
                udo.Costs[nameof(IResourceCostingCosts.U_Total)] = costs.U_Total;
                udo.Costs[nameof(IResourceCostingCosts.U_LineNum)] = costs.U_LineNum;


                // From here on, the row is written as in FillNew: only non-null values are set.
                if (costs.U_CostType != null)
                    udo.Costs.U_CostType = costs.U_CostType;

                if (costs.U_HourRate != null)
                    udo.Costs.U_HourRate = (double)costs.U_HourRate;

                if (costs.U_FixOH != null)
                    udo.Costs.U_FixOH = (double)costs.U_FixOH;

                if (costs.U_FixOHPrct != null)
                    udo.Costs.U_FixOHPrct = (double)costs.U_FixOHPrct;

                if (costs.U_FixOHOther != null)
                    udo.Costs.U_FixOHOther = (double)costs.U_FixOHOther;

                if (costs.U_VarOH != null)
                    udo.Costs.U_VarOH = (double)costs.U_VarOH;

                if (costs.U_VarOHPrct != null)
                    udo.Costs.U_VarOHPrct = (double)costs.U_VarOHPrct;

                if (costs.U_VarOHOther != null)
                    udo.Costs.U_VarOHOther = (double)costs.U_VarOHOther;

                if (costs.U_Remarks != null)
                    udo.Costs.U_Remarks = costs.U_Remarks;


                UDFsToUdo(udo.Costs, costs, true);

            });

            if (model.OverheadCosts == null)
                model.OverheadCosts = new List<ResourceCostingOverheadCosts>();

            var overheadCostsMasterBean = (udo.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same WithDefauls clearing as for Costs.
            if (!model.WithDefauls.Value)
                overheadCostsMasterBean
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => udo.OverheadCosts.DelRowAtPos(i));

            model.OverheadCosts.ForEach(overheadCosts =>
            {
                udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
                if ((udo.OverheadCosts as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OverheadCosts.Add();
                    udo.OverheadCosts.SetCurrentLine(udo.OverheadCosts.Count - 1);
                }

                // The model's U_LineNum is copied onto the new overhead row unchanged, null
                // included.
                udo.OverheadCosts[nameof(IResourceCostingOverheadCosts.U_LineNum)] = overheadCosts.U_LineNum;


                // The enum is converted by numeric cast, as in the other fill paths.
                if (overheadCosts.U_ResourceTimeType != null)
                    udo.OverheadCosts.U_ResourceTimeType = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.ResourceTimeType)overheadCosts.U_ResourceTimeType;

                if (overheadCosts.U_OverheadTypeCode != null)
                    udo.OverheadCosts.U_OverheadTypeCode = overheadCosts.U_OverheadTypeCode;

                if (overheadCosts.U_OverheadTypeName != null)
                    udo.OverheadCosts.U_OverheadTypeName = overheadCosts.U_OverheadTypeName;

                if (overheadCosts.U_OverheadType != null)
                    udo.OverheadCosts.U_OverheadType = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadType)overheadCosts.U_OverheadType;

                if (overheadCosts.U_OverheadSubtype != null)
                    udo.OverheadCosts.U_OverheadSubtype = (CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadSubtype)overheadCosts.U_OverheadSubtype;

                if (overheadCosts.U_Value != null)
                    udo.OverheadCosts.U_Value = (double)overheadCosts.U_Value;


                UDFsToUdo(udo.OverheadCosts, overheadCosts, true);

            });

            // Returns the same bean that was passed in, now filled.
            return udo;
        }
    }
}
