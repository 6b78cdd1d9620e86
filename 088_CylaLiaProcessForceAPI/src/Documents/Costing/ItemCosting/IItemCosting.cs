/*
 * Declares the contract for an item costing record: a header keyed by Code, settable fields for
 * item, revision and cost category, six child line collections, and operations on those lines.
 * Header bookkeeping fields such as Code, DocEntry, Canceled and the dates are get-only, and every
 * DS_ member is read-only. Results come back only as Get's and CheckRollUpCompliance's bool and as
 * the Result returned by Refresh, RollUp and the four Synchronize methods. The remaining
 * operations return void, so they report nothing to the caller.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [AppEngineUDOBean(UDOVersion = "UDO_10", Ignore = false, ObjectCode = "CT_PF_ItemCosting", ObjectType = "ItemCosting", TableName = "@CT_PF_OITC", ExcludedHttpMethods = "POST,DELETE")]
    public interface IItemCosting : IUDOBean
    {
        /// <summary>
        /// Code is get-only, so the master key cannot be assigned through this interface. A record
        /// can also be requested through Get with item, revision and cost category codes.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string Name { get; }

        int DocEntry { get; }

        /// <summary>
        /// Canceled is typed YesNoType here, while IResourceCosting declares its Canceled as a
        /// string, so code handling both headers cannot treat the two fields alike.
        /// </summary>
        YesNoType Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        //User Defined Fields
        string U_PFVersion { get; set; }
        string U_PFDBVersion { get; set; }
        /// <summary>
        /// U_ItemCode is the one header field marked Required. Together with U_RevCode and
        /// U_CostCategoryCode it holds the same three values that Get takes as arguments.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_ItemCode { get; set; }
        string U_RevCode { get; set; }

        string U_CostCategoryCode { get; set; }

        string U_Sorting { get; set; }

        /// <summary>
        /// Optimal costing batch size
        /// </summary>
        double U_OptCostBatchSize { get; set; }

        /// <summary>
        /// A plain string kept beside the structured CostedBomLines collection; nothing in the
        /// interface ties the two together.
        /// </summary>
        string U_SavedCostedBomConf { get; set; }

        /// <summary>
        /// Every DS_ member below is get-only and carries AppEnginePropertyIgnore, so these values
        /// can be read but never written through this interface.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_ItemName { get; }

        [AppEnginePropertyIgnore]
        string DS_ItemUoM { get; }

        [AppEnginePropertyIgnore]
        string DS_ItemValuationMethod { get; }

        [AppEnginePropertyIgnore]
        string DS_ItemValuationMethodName { get; }

        [AppEnginePropertyIgnore]
        string DS_CostCategoryTableCode { get; }

        [AppEnginePropertyIgnore]
        string DS_BomTableCode { get; }

        [AppEnginePropertyIgnore]
        bool DS_IsBom { get; }

        [AppEnginePropertyIgnore]
        string DS_MrpType { get; }

        [AppEnginePropertyIgnore]
        bool DS_IsPhantom { get; }

        [AppEnginePropertyIgnore]
        string DS_IsDefaultRevision { get; }

        [AppEnginePropertyIgnore]
        string DS_DefaultRoutingCode { get; }
        [AppEnginePropertyIgnore]
        string DS_IsBomString { get; }

        [AppEnginePropertyIgnore]
        double DS_BatchSize { get; }

        // UDR Fields
        IItemCostingCostingDetails CostingDetails { get; set; }

        IItemCostingCoproducts Coproducts { get; set; }

        IItemCostingScrap Scrap { get; set; }

        /// <summary>
        /// Rolled costs are reached only through this precision collection; no property here is
        /// typed IItemCostingRolledCost.
        /// </summary>
        IItemCostingRolledCostPrecision RolledCostPrecision { get; set; }

        IItemCostingOverheadCosts OverheadCosts { get; set; }

        IItemCostingCostedBomLines CostedBomLines { get; set; }

        /// <summary>
        /// Returns a bool rather than a Result, so a caller gets no message explaining a false
        /// outcome.
        /// </summary>
        bool Get(string itemCode, string revisionCode, string costCategoryCode);

        Result Refresh();


        /// <summary>
        /// The warehouse code is optional and may be omitted; the bool is the only outcome
        /// reported.
        /// </summary>
        bool CheckRollUpCompliance( string warehouseCode="" );

        void RefreshCostingDetailsPrices();

        void RecalculateCostingDetails();

        void NeutralizeRolledCosts();

        void NeutralizeRolledCosts(List<string> warehouses);

        void RecalculateRolledCosts();

        void RecalculateRolledCosts(List<string>warehouses);

        /// <summary>
        /// The list defaults to null, so RollUp() and RollUp(null) are the same call. It is the
        /// only method here whose warehouse list is optional.
        /// </summary>
        Result RollUp(List<string> warehouses = null);

        /// <summary>
        /// Revaluate has two overloads, declared apart, with and without a warehouse. Both take the
        /// price as a double and return nothing.
        /// </summary>
        void Revaluate( double price, string warehouse );

        void RefreshPriceLists();

        void Revaluate( double price );

        /// <summary>
        /// Takes a single warehouse code, unlike the RecalculateRolledCosts overload, which takes a
        /// list.
        /// </summary>
        void RecalculateRolledCostsForWarehouse( string whsCode );

        /// <summary>
        /// Adds and removes the lines of the given warehouses, co-products, scrap items and routings.
        /// </summary>
        Result SynchronizeWarehouses(List<string> warehousesToBeAdded, List<string> warehousesToBeRemoved);

        /// <summary>
        /// Coproducts, scrap and routings each get their own method with the same pair of lists, to
        /// add and to remove, as SynchronizeWarehouses, and each returns a Result.
        /// </summary>
        Result SynchronizeCoproducts(List<string> coproductsToBeAdded, List<string> coproductsToBeRemoved);

        Result SynchronizeScrap(List<string> scrapToBeAdded, List<string> scrapToBeRemoved);

        Result SynchronizeRoutings(List<string> routingsToBeAdded, List<string> routingsToBeRemoved);
    }
}
