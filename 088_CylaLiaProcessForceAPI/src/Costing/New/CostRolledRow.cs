/*
 * Holds one row of a rolled-up bill of materials: its keys, its BOM, routing, operation and
 * resource references, and four groups of decimal cost figures (ATL, LL, CA, TC). Each group is
 * split into material, resources, fixed overhead, variable overhead and a total. A caller first
 * gives the row a price through SetBasePrice and then calls Calculate. Calculate picks a
 * calculator extension method by U_LineType and passes it BasePrice and U_QuantityEx.
 * GetParentGUID picks, again by line type, which parent identifier links the row into the tree.
 */
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.API.Costing.New
{
    /// <summary>
    /// The class also implements IRolledPrice, so one row can be passed to another row's
    /// SetBasePrice as that row's base price.
    /// </summary>
    public class CostRolledRow : ICostRolledRow, IRolledPrice, IRolledBomRow
    {
        /// <summary>
        /// Code and U_Guid have no initializer and start as null, while the other string properties
        /// default to an empty string.
        /// </summary>
        public string Code { get; set; }

        public int LineId { get; set; }

        public int U_LineNum { get; set; }

        public string U_CostingType { get; set; } = string.Empty;

        public string U_CostingPriceListId { get; set; } = string.Empty;

        public IResourceCostingEntry BaseResoucePrice { get; private set; }

        public IRolledPrice BasePrice { get; private set; }

        public string U_ParentGuid { get; set; } = string.Empty;

        public string U_ParentBomGuid { get; set; } = string.Empty;

        public string U_BomCode { get; set; } = string.Empty;

        public string U_ParentBomCode { get; set; } = string.Empty;

        public string U_BomItemType { get; set; } = string.Empty;

        public string U_BomLineNo { get; set; } = string.Empty;

        public string U_RtgLineNo { get; set; } = string.Empty;

        public string U_OprLineNo { get; set; } = string.Empty;

        public string U_SequenceNo { get; set; } = string.Empty;

        public string U_ItemCode { get; set; } = string.Empty;

        public string ItemName { get; set; } = string.Empty;

        public string U_RtgCode { get; set; } = string.Empty;

        public string U_OprCode { get; set; } = string.Empty;

        public string U_RscCode { get; set; } = string.Empty;

        public string RscName { get; set; } = string.Empty;

        public string U_RevCode { get; set; } = string.Empty;

        public string U_WhsCode { get; set; } = string.Empty;

        public string U_InventoryUoM { get; set; } = string.Empty;

        public string U_RscTime { get; set; } = string.Empty;

        public string U_RscTimeInSec { get; set; } = string.Empty;

        public string U_RscTimeRate { get; set; } = string.Empty;

        public decimal ATLMaterial { get; set; }

        public decimal ATLResources { get; set; }

        public decimal ATLFixOH { get; set; }

        public decimal ATLVarOH { get; set; }

        public decimal ATLTotal { get; set; }

        public decimal LLMaterial { get; set; }

        public decimal LLResources { get; set; }

        public decimal LLFixOH { get; set; }

        public decimal LLVarOH { get; set; }

        public decimal LLTotal { get; set; }

        public decimal CAMaterial { get; set; }

        public decimal CAResources { get; set; }

        public decimal CAFixOH { get; set; }

        public decimal CAVarOH { get; set; }

        public decimal CATotal { get; set; }

        public decimal TCMaterial { get; set; }

        public decimal TCResources { get; set; }

        public decimal TCFixOH { get; set; }

        public decimal TCVarOH { get; set; }

        public decimal TCTotal { get; set; }

        public int U_LineLevel { get; set; }

        public CostedBomLineType U_LineType { get; set; }

        public string U_Guid { get; set; }

        /// <summary>
        /// This is the quantity Calculate passes to the calculator methods; it is a double, unlike
        /// the decimal cost fields.
        /// </summary>
        public double U_QuantityEx { get; set; }

        public double U_RscTimeQty { get; set; }

        public double U_CostPrcnt { get; set; }

        public bool Collapsed { get; set; }

        public decimal ItemFixed { get; set; }

        public decimal ItemVariable { get; set; }

        /// <summary>
        /// Resource setup, queue, run and stock time lines return U_ParentBomGuid. Every other line
        /// type falls to the default and returns U_ParentGuid. Both default to an empty string, so
        /// an unset link gives an empty string rather than null.
        /// </summary>
        public string GetParentGUID()
        {
            switch (U_LineType)
            {
                case CostedBomLineType.ResourceSetupTime:
                case CostedBomLineType.ResourceQueueTime:
                case CostedBomLineType.ResourceRunTime:
                case CostedBomLineType.ResourceStockTime:
                    return U_ParentBomGuid;
                default:
                    return U_ParentGuid;

            }
        }

        /// <summary>
        /// All three checks test the single U_LineType value, so at most one branch runs. Raw
        /// material calls AddCostToATL, semi and final goods call AddCostForSemiFG, and coproduct
        /// and scrap call AddCostToCA. Resource lines and any other type leave the figures
        /// untouched. BasePrice stays null until SetBasePrice(IRolledPrice) is called, and it is
        /// passed on as it is.
        /// </summary>
        public void Calculate()
        {
            if (U_LineType == CostedBomLineType.RawMaterial)
                this.AddCostToATL(BasePrice, U_QuantityEx);
            if (U_LineType == CostedBomLineType.SemiGood || U_LineType == CostedBomLineType.FinalGood)
                this.AddCostForSemiFG(BasePrice, U_QuantityEx);
            if (U_LineType == CostedBomLineType.Coproduct || U_LineType == CostedBomLineType.Scrap)
                this.AddCostToCA(BasePrice, U_QuantityEx);
        }

        /// <summary>
        /// This must run before Calculate on material, goods, coproduct and scrap rows, because it
        /// supplies the price Calculate hands on.
        /// </summary>
        public void SetBasePrice(IRolledPrice price)
        {
            BasePrice = price;
        }

        /// <summary>
        /// Stores the price in BaseResoucePrice, which Calculate never reads, so this overload has
        /// no effect on Calculate's result.
        /// </summary>
        public void SetBasePrice(IResourceCostingEntry price)
        {
            BaseResoucePrice = price;
        }
    }
}
