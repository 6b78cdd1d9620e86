/*
 * Extends the manufacturing order with machine tool reference checks, transaction hooks and a
 * refresh of planned costs. Each routing operation resource that lacks a tool reference goes
 * through a fix attempt. The first one that cannot be fixed ends the check and supplies the
 * operation code for the error. Planned cost rows are fetched for the order and copied onto the
 * header, raw material, co-product and scrap lines, matched by item, revision and warehouse.
 * Resource cost rows are copied onto routing operation resources, matched by resource code and
 * cost type. A SQL text is built by joining a header cost query with one item query per raw
 * material, co-product and scrap line.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Exceptions;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;
using PostSharp.Patterns.Diagnostics.Formatters;
using PostSharp.Patterns.Formatters;
using PostSharp.Patterns.Threading;
using PostSharp.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
  {
        #region IMachineToolReference

        /// <summary>
        /// This method check if tool references is filled in child machine tools
        /// </summary>
        /// <returns></returns>
        public bool ValidateAndFixMachineToolReferences()
        {
          // The failing operation code is dropped here, so callers of this overload only learn
          // pass or fail.
          string oprCode;
          return ValidateAndFixMachineToolReferences(out oprCode);
        }

        /// <summary>
        /// Stops at the first resource whose reference cannot be fixed. Resources earlier in the
        /// sequence have already gone through TryFixToolReferenceToResource, so a false result may
        /// leave the order partly changed.
        /// </summary>
        private bool ValidateAndFixMachineToolReferences(out string oprCode)
        {
          // Stays empty on success, so oprCode is only meaningful when the method returns false.
          oprCode = string.Empty;
          //Missing - need fix references
          foreach (IManufacturingOrderRoutingOperationResources MOROperationResource in GetMissingmachineLineNumReferences())
          {
              if(!TryFixToolReferenceToResource(MOROperationResource))
              {
                oprCode = MOROperationResource.U_OprCode;
                return false;
              }
          }
          return true;
        }

        /// <summary>
        /// Turns a failed check into a UDOException: the translated message followed by the quoted
        /// operation code, e.g. "... 'OP10'".
        /// </summary>
        private void ValidatemachineToolReference()
        {
          string oprCode = string.Empty;
          if(!ValidateAndFixMachineToolReferences(out oprCode))
          {
            throw new UDOException($"{Translation.GetTranslatedMessage("CT_PF_ToolMachineReferenceIsMissingInOperation")} '{oprCode}'", UDOCode);
          }
        }
        #endregion
        public override void OnBeforeCommitTransaction(TransactionNotifyEventArgs eventargs)
    {
      // Costing accounts for this order, looked up by DocEntry, are updated only when the
      // inventoryTransaction flag is set, using the same Token as the transaction.
      if (inventoryTransaction)
      {
        CostingQueries.UpdateAccountCostingOnSpecificMOR(Token, DocEntry);
      }
    }

    protected override void OnCloseTransactionSuccess()
    {
      // Sales order references are updated before the base success handling runs.
      UpdateSalesOrderRefereces(false);      
      base.OnCloseTransactionSuccess();
    }

    #region Helpers
    #region Costing
    public void RefreshPlannedCosts()
    {
      // Passing false leaves the missing-cost list empty, and this overload discards it anyway.
      RefreshPlannedCostsImpl(false);
    }

    /// <summary>
    /// missingItems holds (item code, revision) pairs whose cost rows have no rolled cost entry.
    /// The same pair can appear more than once if several rows for it are flagged.
    /// </summary>
    public void RefreshPlannedCosts(out List<Tuple<string, string>> missingItems)
    {
      missingItems = RefreshPlannedCostsImpl(true);
    }

    private List<Tuple<string, string>> RefreshPlannedCostsImpl(bool findMissingItems)
    {
      // This mode decides how warehouses match below: either by exact warehouse code or through
      // rows marked "ALL".
      bool itemCostForWarehouse = CostingTools.GetItemCostWarehouseManagementState(Token);
      List<ItemPlannedCostData> items = GetItemsPlannedCosts(true);
      List<Tuple<string, string>> missingItemCosts = new List<Tuple<string, string>>();

      foreach (ItemPlannedCostData item in items)
      {
        //missing cost data
        if (findMissingItems)
        {
          if (item.IsMissingRolledCostsEntry)
          {
            missingItemCosts.Add(new Tuple<string, string>(item.ItemCode, item.RevisionCode));
          }
        }


        //costs
        if (item.DataType == "HR") //HeadResources
        {
          // The header row overwrites the order's own cost fields. If several HR rows came back,
          // the last one wins.
          this.U_ItemCost = item.MaterialCost;
          this.U_ItemResources = item.ResourcesCost;
          this.U_FixedCost = item.FixedCost;
          this.U_VariableCost = item.VariableCost;
          this.U_CostTotal = item.TotalCost;
        }
        else if (item.DataType == "RM") //Raw Materials
        {
          // Every order line matching the item, revision and warehouse rule is updated, not only
          // the first. Rows with a DataType other than HR, RM, CP or SC change nothing.
          foreach (IManufacturingOrderItems orderItem in this.Items)
          {
            if (orderItem.U_ItemCode == item.ItemCode && orderItem.U_Revision == item.RevisionCode)
            {
              // With warehouse costing on, a row for warehouse W01 only updates lines whose
              // warehouse is W01. With it off, only rows whose warehouse is "ALL" apply, and they
              // apply to lines in any warehouse.
              if (
                   (itemCostForWarehouse && orderItem.U_WhsCode == item.WarehouseCode)
                    ||
                   (!itemCostForWarehouse && item.WarehouseCode == "ALL")
                )
              {
                orderItem.U_ItemCost = item.MaterialCost;
                orderItem.U_ItemResources = item.ResourcesCost;
                orderItem.U_FixedCost = item.FixedCost;
                orderItem.U_VariableCost = item.VariableCost;
                orderItem.U_CostTotal = item.TotalCost;
              }
            }
          }
        }
        else if (item.DataType == "CP") //Co-Products
        {
          // Co-products use the same item, revision and warehouse matching as raw materials.
          foreach (IManufacturingOrderCoproducts orderItem in this.Coproducts)
          {
            if (orderItem.U_ItemCode == item.ItemCode && orderItem.U_Revision == item.RevisionCode)
            {
              if (
                   (itemCostForWarehouse && orderItem.U_WhsCode == item.WarehouseCode)
                    ||
                   (!itemCostForWarehouse && item.WarehouseCode == "ALL")
                )
              {
                orderItem.U_ItemCost = item.MaterialCost;
                orderItem.U_ItemResources = item.ResourcesCost;
                orderItem.U_FixedCost = item.FixedCost;
                orderItem.U_VariableCost = item.VariableCost;
                orderItem.U_CostTotal = item.TotalCost;
              }
            }
          }
        }
        else if (item.DataType == "SC") //Scraps
        {
          // Scraps use the same matching rules as raw materials and co-products.
          foreach (IManufacturingOrderScraps orderItem in this.Scraps)
          {
            if (orderItem.U_ItemCode == item.ItemCode && orderItem.U_Revision == item.RevisionCode)
            {
              if (
                   (itemCostForWarehouse && orderItem.U_WhsCode == item.WarehouseCode)
                    ||
                   (!itemCostForWarehouse && item.WarehouseCode == "ALL")
                )
              {
                orderItem.U_ItemCost = item.MaterialCost;
                orderItem.U_ItemResources = item.ResourcesCost;
                orderItem.U_FixedCost = item.FixedCost;
                orderItem.U_VariableCost = item.VariableCost;
                orderItem.U_CostTotal = item.TotalCost;
              }
            }
          }
        }
      }

      //Fill resources costs
      List<ResourcePlannedCostData> resources = GetResourcesPlannedCosts(true);

      // Each routing resource is compared with every cost row, so when several rows share a
      // resource code and cost type, the later row overwrites the earlier one.
      foreach (IManufacturingOrderRoutingOperationResources routingOperationResource in this.RoutingOperationResources)
      {
        foreach (ResourcePlannedCostData resource in resources)
        {
          if (routingOperationResource.U_RscCode == resource.ResourceCode)
          {
            // QT, ST and RT fill the Q, S and R field groups, TT fills the L group, and any other
            // cost type is skipped.
            if (resource.CostType == "QT")
            {
              routingOperationResource.U_QTimeCost = resource.HourlyCost;
              routingOperationResource.U_QFixedCost = resource.FixedCost;
              routingOperationResource.U_QVariableCost = resource.VariableCost;
            }
            else if (resource.CostType == "ST")
            {
              routingOperationResource.U_STimeCost = resource.HourlyCost;
              routingOperationResource.U_SFixedCost = resource.FixedCost;
              routingOperationResource.U_SVariableCost = resource.VariableCost;
            }
            else if (resource.CostType == "RT")
            {
              routingOperationResource.U_RTimeCost = resource.HourlyCost;
              routingOperationResource.U_RFixedCost = resource.FixedCost;
              routingOperationResource.U_RVariableCost = resource.VariableCost;
            }
            else if (resource.CostType == "TT")
            {
              routingOperationResource.U_LTimeCost = resource.HourlyCost;
              routingOperationResource.U_LFixedCost = resource.FixedCost;
              routingOperationResource.U_LVariableCost = resource.VariableCost;
            }
          }
        }
      }
      // The list is empty unless findMissingItems was true.
      return missingItemCosts;
    }

    //GetItemPlannedCosts
    private string GetItemsPlannedCostsItemsSqlQuery()
    {
      // One item subquery is appended for each line in these three lists.
      List<ItemPlannedCostData> rawMaterials = ExtractRawMaterials();
      List<ItemPlannedCostData> coproducts = ExtractCoproducts();
      List<ItemPlannedCostData> scraps = ExtractScraps();
      StringBuilder sql = new StringBuilder();

      // The header template takes the four escaped values in a fixed order (item, revision,
      // routing, warehouse), which must match its placeholders {0} to {3}.
      sql.Append(string.Format(
        QueryResourceManager.GetResurce("GetMorPlannedCostsHeader"),
        EscapeSqlValue(this.U_ItemCode),
        EscapeSqlValue(this.U_Revision),
        EscapeSqlValue(this.U_RtgCode),
        EscapeSqlValue(this.U_Warehouse)
      ));
      sql.AppendLine();

      if (rawMaterials.Count > 0)
      {
        foreach (var item in rawMaterials)
        {
          // Each item query is joined with UNION ALL, so duplicate rows are kept. With no lines at
          // all, the result is just the header query.
          sql.AppendLine("UNION ALL");
          sql.AppendLine();
          // The fourth placeholder receives the type tag, here RM, matching the DataType codes
          // that RefreshPlannedCostsImpl dispatches on.
          sql.AppendLine(string.Format(QueryResourceManager.GetResurce("GetMorPlannedCostsItem"), EscapeSqlValue(item.ItemCode), EscapeSqlValue(item.RevisionCode), EscapeSqlValue(item.WarehouseCode), "RM"));
        }
      }

      if (coproducts.Count > 0)
      {
        foreach (var item in coproducts)
        {
          sql.AppendLine("UNION ALL");
          sql.AppendLine();
          // Same item template as for raw materials, tagged CP.
          sql.AppendLine(string.Format(QueryResourceManager.GetResurce("GetMorPlannedCostsItem"), EscapeSqlValue(item.ItemCode), EscapeSqlValue(item.RevisionCode), EscapeSqlValue(item.WarehouseCode), "CP"));
        }
      }

      if (scraps.Count > 0)
      {
        foreach (var item in scraps)
        {
          sql.AppendLine("UNION ALL");
          sql.AppendLine();
          // Same item template again, tagged SC.
          sql.AppendLine(string.Format(QueryResourceManager.GetResurce("GetMorPlannedCostsItem"), EscapeSqlValue(item.ItemCode), EscapeSqlValue(item.RevisionCode), EscapeSqlValue(item.WarehouseCode), "SC"));
        }
      }
      return sql.ToString();
    }

    private static string EscapeSqlValue(string value)
    {
      // Doubles each single quote so a value stays inside a quoted SQL literal, e.g. A'B becomes
      // A''B. A null value returns null, which string.Format inserts as an empty string.
      return value?.Replace("'", "''");
    }

    #endregion
    #endregion
  }
}
