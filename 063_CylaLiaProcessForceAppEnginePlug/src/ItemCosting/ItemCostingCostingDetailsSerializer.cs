/*
 * Converts one item-costing details line in both directions between the API bean behind
 * IItemCostingCostingDetails and its plugin model. ToModel reads every listed field, the line
 * number and the UDFs into a new model. Update, FillNew and FillNewExtended write onto a given
 * bean and return that same bean. All three writers follow one patch rule: a model field that is
 * null or has no value leaves the bean's field untouched. Only FillNewExtended also writes
 * LogInst, U_LineNum, the four percent-cost and subtotal fields and U_Total; the other writers
 * never set these.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemCosting
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
    public class ItemCostingCostingDetailsSerializer
        : ProcessForceUdoChildBeanSerializer<Models.ItemCostingCostingDetails,
            IItemCostingCostingDetails>
    {
        #region implemented abstract members of ProcessForceUdoChildBeanSerializer

        /// <summary>
        /// Builds a fresh model and copies every field, including the subtotal and total figures
        /// that Update and FillNew never write back. It then lets the base class's UDFsToModel fill
        /// the same model from the same bean.
        /// </summary>
        public override Models.ItemCostingCostingDetails ToModel(IItemCostingCostingDetails udoChild)
        {
            // udoChild must also implement IAdvancedUDOChildBean. Otherwise the as-cast yields
            // null, and reading Parent throws a NullReferenceException before any field is copied.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new Models.ItemCostingCostingDetails();

            model.LogInst = udoChild.LogInst;
            model.U_Use = udoChild.U_Use;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_Type = udoChild.U_Type;
            model.U_PriceList = udoChild.U_PriceList;
            model.U_WhenZero = udoChild.U_WhenZero;
            model.U_ItemCost = udoChild.U_ItemCost;
            model.U_FixOH = udoChild.U_FixOH;
            model.U_FixOHPrct = udoChild.U_FixOHPrct;
            model.U_FixOHPrctCost = udoChild.U_FixOHPrctCost;
            model.U_FixOHOther = udoChild.U_FixOHOther;
            model.U_FixOHSubTotal = udoChild.U_FixOHSubTotal;
            model.U_VarOH = udoChild.U_VarOH;
            model.U_VarOHPrct = udoChild.U_VarOHPrct;
            model.U_VarOHPrctCost = udoChild.U_VarOHPrctCost;
            model.U_VarOHOther = udoChild.U_VarOHOther;
            model.U_VarOHSubTotal = udoChild.U_VarOHSubTotal;
            model.U_Total = udoChild.U_Total;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// Patches an existing bean from a possibly partial model and returns the same bean. For
        /// example, a model with U_Remarks = "rework" and U_ItemCost null changes only the remarks,
        /// and the bean keeps its previous item cost.
        /// </summary>
        public override IItemCostingCostingDetails Update(IItemCostingCostingDetails udoChild,
            Models.ItemCostingCostingDetails model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;


            if (model.U_Use is not null)
                udoChild.U_Use = model.U_Use;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_Type is not null)
                udoChild.U_Type = model.U_Type;

            if (model.U_PriceList is not null)
                udoChild.U_PriceList = model.U_PriceList;

            // The model's numeric fields are nullable. HasValue decides whether to write, and
            // .Value unwraps the number. A model value of 0 is still written; only a missing value
            // is skipped.
            if (model.U_WhenZero.HasValue)
                udoChild.U_WhenZero = model.U_WhenZero.Value;

            if (model.U_ItemCost.HasValue)
                udoChild.U_ItemCost = model.U_ItemCost.Value;

            if (model.U_FixOH.HasValue)
                udoChild.U_FixOH = model.U_FixOH.Value;

            if (model.U_FixOHPrct.HasValue)
                udoChild.U_FixOHPrct = model.U_FixOHPrct.Value;

            if (model.U_FixOHOther.HasValue)
                udoChild.U_FixOHOther = model.U_FixOHOther.Value;

            if (model.U_VarOH.HasValue)
                udoChild.U_VarOH = model.U_VarOH.Value;

            if (model.U_VarOHPrct.HasValue)
                udoChild.U_VarOHPrct = model.U_VarOHPrct.Value;

            if (model.U_VarOHOther.HasValue)
                udoChild.U_VarOHOther = model.U_VarOHOther.Value;

            if (model.U_Remarks is not null)
                udoChild.U_Remarks = model.U_Remarks;

            // UDFsToUdo runs after the named fields are set, with true as its third argument, in
            // all three writers of this class.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Writes exactly the same fields under the same null rule as Update. A new bean filled
        /// here gets no line number, log instance or computed cost values; FillNewExtended is the
        /// writer that sets those.
        /// </summary>
        public override IItemCostingCostingDetails FillNew(IItemCostingCostingDetails udoChild,
            Models.ItemCostingCostingDetails model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_Use is not null)
                udoChild.U_Use = model.U_Use;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_Type is not null)
                udoChild.U_Type = model.U_Type;

            if (model.U_PriceList is not null)
                udoChild.U_PriceList = model.U_PriceList;

            if (model.U_WhenZero.HasValue)
                udoChild.U_WhenZero = model.U_WhenZero.Value;

            if (model.U_ItemCost.HasValue)
                udoChild.U_ItemCost = model.U_ItemCost.Value;

            if (model.U_FixOH.HasValue)
                udoChild.U_FixOH = model.U_FixOH.Value;

            if (model.U_FixOHPrct.HasValue)
                udoChild.U_FixOHPrct = model.U_FixOHPrct.Value;

            if (model.U_FixOHOther.HasValue)
                udoChild.U_FixOHOther = model.U_FixOHOther.Value;

            if (model.U_VarOH.HasValue)
                udoChild.U_VarOH = model.U_VarOH.Value;

            if (model.U_VarOHPrct.HasValue)
                udoChild.U_VarOHPrct = model.U_VarOHPrct.Value;

            if (model.U_VarOHOther.HasValue)
                udoChild.U_VarOHOther = model.U_VarOHOther.Value;

            if (model.U_Remarks is not null)
                udoChild.U_Remarks = model.U_Remarks;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// First sets the seven fields that Update and FillNew skip, through the bean's string
        /// indexer. It then applies the same conditional writes and UDF step as FillNew.
        /// </summary>
        protected override IItemCostingCostingDetails FillNewExtended(IItemCostingCostingDetails udoChild,
            Models.ItemCostingCostingDetails model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // These seven writes have no null check, so each takes whatever the model holds. Each
            // is keyed by the same name as the matching bean property.
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_FixOHPrctCost"] = model.U_FixOHPrctCost;
            udoChild["U_FixOHSubTotal"] = model.U_FixOHSubTotal;
            udoChild["U_VarOHPrctCost"] = model.U_VarOHPrctCost;
            udoChild["U_VarOHSubTotal"] = model.U_VarOHSubTotal;
            udoChild["U_Total"] = model.U_Total;
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_Use is not null)
                udoChild.U_Use = model.U_Use;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_Type is not null)
                udoChild.U_Type = model.U_Type;

            if (model.U_PriceList is not null)
                udoChild.U_PriceList = model.U_PriceList;

            if (model.U_WhenZero.HasValue)
                udoChild.U_WhenZero = model.U_WhenZero.Value;

            if (model.U_ItemCost.HasValue)
                udoChild.U_ItemCost = model.U_ItemCost.Value;

            if (model.U_FixOH.HasValue)
                udoChild.U_FixOH = model.U_FixOH.Value;

            if (model.U_FixOHPrct.HasValue)
                udoChild.U_FixOHPrct = model.U_FixOHPrct.Value;

            if (model.U_FixOHOther.HasValue)
                udoChild.U_FixOHOther = model.U_FixOHOther.Value;

            if (model.U_VarOH.HasValue)
                udoChild.U_VarOH = model.U_VarOH.Value;

            if (model.U_VarOHPrct.HasValue)
                udoChild.U_VarOHPrct = model.U_VarOHPrct.Value;

            if (model.U_VarOHOther.HasValue)
                udoChild.U_VarOHOther = model.U_VarOHOther.Value;

            if (model.U_Remarks is not null)
                udoChild.U_Remarks = model.U_Remarks;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        #endregion
    }
}
