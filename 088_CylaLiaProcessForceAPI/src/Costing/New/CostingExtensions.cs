/*
 * Extension helpers for cost roll-up. They pick which bill-of-materials routing to cost, copy
 * item, coproduct and scrap lines into costed report rows with names and units looked up in an
 * ItemStore, and compute overhead and total costs on cost entities. The cost calculators build on
 * each other: percentage costs start from GetItemCost, each subtotal adds its percentage cost, and
 * the total adds both subtotals to the item cost. SetAllCosts then writes all five results back.
 * GetCostingType and GetPriceListID read per-warehouse costing settings and fall back to the "ALL"
 * entry.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.New.Stores;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Queries;
using Force.DeepCloner;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Costing.New
{
  public static class CostingExtensions
  {
    /// <summary>
    /// Returns the code of the first filled routing row whose roll-up default flag is "Y", in any
    /// letter case, or null when no row has it.
    /// </summary>
    public static string GetDefaultRollupRoutingCode(this IBillOfMaterialRouting routings)
    {
      return routings.FirstOrDefault(p => p.IsRowFilled() && p.U_IsRollUpDefault.Equals("Y", StringComparison.CurrentCultureIgnoreCase))?.U_RtgCode;
    }

    /// <summary>
    /// Yields null when GetRoutingToCalculate finds no matching row.
    /// </summary>
    public static string GetRoutingCodeToCalculate(this IBillOfMaterialRouting routings, Calculator.CalculatorSettings settings)
    {
      return routings.GetRoutingToCalculate(settings)?.U_RtgCode;
    }

    /// <summary>
    /// With no routing named in the settings, falls back to the roll-up default row. Otherwise it
    /// needs an exact, case-sensitive code match, and only filled rows count; the result is null
    /// when nothing matches.
    /// </summary>
    public static IBillOfMaterialRouting GetRoutingToCalculate(this IBillOfMaterialRouting routings, Calculator.CalculatorSettings settings)
    {
      var setting = settings;

      if (string.IsNullOrEmpty(setting.Routing))
      {
        return routings.FirstOrDefault(p => p.U_IsRollUpDefault.Equals("Y", StringComparison.CurrentCultureIgnoreCase) && p.IsRowFilled());
      }
      else
      {
        return routings.FirstOrDefault(p => p.U_RtgCode == setting.Routing && p.IsRowFilled());
      }
    }

    /// <summary>
    /// True for resource lines and their queue, setup, run and stock time lines, which carry a
    /// resource code instead of an item; material, routing and operation lines return false.
    /// </summary>
    public static bool IsTechnology(this ICostRolledRow row)
    {
      switch (row.U_LineType)
      {
        case CostedBomLineType.Resource:
        case CostedBomLineType.ResourceQueueTime:
        case CostedBomLineType.ResourceSetupTime:
        case CostedBomLineType.ResourceRunTime:
        case CostedBomLineType.ResourceStockTime:
          return true;

        default:
          return false;
      }
    }

    /// <summary>
    /// The text code the enum's EnumType attribute gives the value, e.g. "FH" for
    /// RateType.FixedHours.
    /// </summary>
    public static string GetAttributeCodeFromEnum(this Enum value)
    {
      // The EnumType attribute is read from the enum type itself, not from the individual member,
      // and is asked for the string mapped to the value's integer form.
      var enumType = (CylaLia.Core.DI.Attributes.EnumType)Attribute.GetCustomAttribute(value.GetType(), typeof(CylaLia.Core.DI.Attributes.EnumType));
      return enumType.getString(Convert.ToInt32(value));
    }

    public static ItemCostingKey GetCostingKey(this IItemCosting udo)
    {
      // The key combines item code, revision and cost category, so entries for the same item under
      // another revision or category get different keys.
      return new ItemCostingKey(udo.U_ItemCode, udo.U_RevCode, udo.U_CostCategoryCode);
    }

    public static IRolledPrice CloneAsCA(this IRolledPrice price)
    {
      // Works on a deep copy, so the caller's price is left unchanged. Each CA component becomes
      // the negative of its TC counterpart, so a TCTotal of 12.5 gives a CATotal of -12.5; all
      // other fields keep their copied values.
      var cloned = price.DeepClone();
      cloned.CAFixOH = cloned.TCFixOH * -1;
      cloned.CAVarOH = cloned.TCVarOH * -1;
      cloned.CAMaterial = cloned.TCMaterial * -1;
      cloned.CAResources = cloned.TCResources * -1;
      cloned.CATotal = cloned.TCTotal * -1;
      return cloned;
    }

    public static void FillReportRowForItem(this ICostRolledRow row, IBillOfMaterialItems itemsRow, bool IsSemiProduct, double headerBatchSize, double higherLevelRatio, ItemStore itemStore)
    {
      row.U_BomLineNo = itemsRow.U_LineNum.ToString();

      row.U_ItemCode = itemsRow.U_ItemCode;
      var item = itemStore.Get(itemsRow.U_ItemCode);
      row.ItemName = item.ItemName;
      row.U_InventoryUoM = item.UOM;
      row.U_RevCode = itemsRow.U_Revision;

      // A header batch of 1 takes the line's result as is. Otherwise the batch result is scaled to
      // one unit of the header and then multiplied by the higher-level ratio: a batch result of
      // 20, header batch of 10 and ratio of 3 give 6.
      if (headerBatchSize == 1)
      {
        row.U_QuantityEx = itemsRow.U_Result;
      }
      else
      {
        row.U_QuantityEx = higherLevelRatio * (itemsRow.U_BatchResult / headerBatchSize);
      }

      // Semi-products and raw materials differ only in line type; the quantity and warehouse are
      // filled the same way.
      row.U_LineType = (IsSemiProduct) ? CostedBomLineType.SemiGood : CostedBomLineType.RawMaterial;
      row.U_WhsCode = itemsRow.U_WhsCode;
    }

    public static void FillReportRowForCoproduct(this ICostRolledRow row, IBillOfMaterialCoProducts itemsRow, ItemStore itemStore)
    {
      // Unlike item rows, coproduct and scrap rows get a fresh Guid and their parent BOM code
      // here, and they take the quantity straight from U_Result with no batch scaling.
      row.U_Guid = Guid.NewGuid().ToString();
      row.U_BomLineNo = itemsRow.U_LineNum.ToString();
      row.U_ParentBomCode = itemsRow.Code;
      row.U_ItemCode = itemsRow.U_ItemCode;
      var item = itemStore.Get(itemsRow.U_ItemCode);
      row.ItemName = item.ItemName;
      row.U_InventoryUoM = item.UOM;
      row.U_RevCode = itemsRow.U_Revision;
      row.U_QuantityEx = itemsRow.U_Result;
      row.U_LineType = CostedBomLineType.Coproduct;
      row.U_WhsCode = itemsRow.U_WhsCode;
      // The cost percentage is copied as given and is not checked here.
      row.U_CostPrcnt = itemsRow.U_CostPrcnt;
    }

    public static void FillReportRowForScrap(this ICostRolledRow row, IBillOfMaterialScraps itemsRow, ItemStore itemStore)
    {
      row.U_Guid = Guid.NewGuid().ToString();
      row.U_BomLineNo = itemsRow.U_LineNum.ToString();
      row.U_ParentBomCode = itemsRow.Code;
      row.U_ItemCode = itemsRow.U_ItemCode;
      var item = itemStore.Get(itemsRow.U_ItemCode);
      row.ItemName = item.ItemName;
      row.U_InventoryUoM = item.UOM;
      row.U_RevCode = itemsRow.U_Revision;
      row.U_QuantityEx = itemsRow.U_Result;
      row.U_LineType = CostedBomLineType.Scrap;
      row.U_WhsCode = itemsRow.U_WhsCode;
      row.U_CostPrcnt = itemsRow.U_CostPrcnt;
    }

    /// <summary>
    /// All five values are computed before any is stored. None of the calculations reads a field
    /// written below, so the assignment order does not change the results.
    /// </summary>
    public static void SetAllCosts(this ICostEntity entity)
    {
      decimal varOHCost = entity.CalculateVariableOverheadPercentageCost();
      decimal subTotalVarOH = entity.CalculateVariableOverheadSubTotal();
      decimal fixOHPrcntCost = entity.CalculateFixedOverheadPercentageCost();
      decimal fixOHSubTotal = entity.CalculateFixedOverheadSubTotal();
      decimal total = entity.CalulateTotal();

      entity.U_FixOHPrctCost = fixOHPrcntCost;
      entity.U_FixOHSubTotal = fixOHSubTotal;
      entity.U_VarOHPrctCost = varOHCost;
      entity.U_VarOHSubTotal = subTotalVarOH;
      entity.U_Total = total;
    }

    public static decimal GetItemCost(this ICostEntity entity)
    {
      // A zero item cost falls back to U_WhenZero, so a cost of 0 with a WhenZero of 4 yields 4.
      // Every percentage and total below uses this value, not U_ItemCost directly.
      return (entity.U_ItemCost == 0) ? entity.U_WhenZero : entity.U_ItemCost;
    }

    public static void ReplaceItemCostWithCalcPrice(this ICostEntity entity)
    {

      // Only a changed price is written, and the dependent overhead and total fields are
      // recomputed at once so the stored costs stay consistent with the new item cost.
      if (entity.U_ItemCost != entity.CalcPrice)
      {
        entity.U_ItemCost = entity.CalcPrice;
        entity.SetAllCosts();
      }
    }

    public static decimal CalculateFixedOverheadPercentageCost(this ICostEntity entity)
    {
      return CalculateFixedOverheadPercentageCost(entity.GetItemCost(), entity.U_FixOHPrct);
    }

    public static decimal CalculateFixedOverheadPercentageCost(decimal cost, decimal fixedOverhead)
    {
      // The percentage is a whole-number percent: a cost of 200 at 15 gives 30.
      return cost * fixedOverhead / 100m;
    }

    public static decimal CalculateFixedOverheadSubTotal(this ICostEntity entity)
    {
      // The fixed amount, the other fixed amount and the percentage part are summed with equal
      // weight.
      return CalculateFixedOverheadSubTotal(entity.U_FixOH, entity.CalculateFixedOverheadPercentageCost(), entity.U_FixOHOther);
    }

    public static decimal CalculateFixedOverheadSubTotal(decimal fixOH, decimal fixOHPrctCost, decimal fixOHOther)
    {
      // With fixOH 10, other 5 and a percentage cost of 30, the subtotal is 45.
      return fixOH + fixOHOther + fixOHPrctCost;
    }

    public static decimal CalculateVariableOverheadPercentageCost(this ICostEntity entity)
    {
      return CalculateVariableOverheadPercentageCost(entity.GetItemCost(), entity.U_VarOHPrct);
    }

    public static decimal CalculateVariableOverheadPercentageCost(decimal cost, decimal varOKHprcnt)
    {
      return cost * varOKHprcnt / 100m;
    }

    public static decimal CalculateVariableOverheadSubTotal(this ICostEntity entry)
    {
      // The variable subtotal mirrors the fixed one, using the variable fields and percentage.
      return CalculateVariableOverheadSubTotal(entry.U_VarOH, entry.CalculateVariableOverheadPercentageCost(), entry.U_VarOHOther);
    }

    public static decimal CalculateVariableOverheadSubTotal(decimal varOH, decimal varOHPrcntCost, decimal varOHOther)
    {
      return varOH + varOHPrcntCost + varOHOther;
    }

    public static decimal CalulateTotal(this ICostEntity entity)
    {
      // An item cost of 200 with a fixed subtotal of 45 and a variable subtotal of 20 totals 265.
      return CalulateTotal(entity.GetItemCost(), entity.CalculateFixedOverheadSubTotal(), entity.CalculateVariableOverheadSubTotal());
    }

    public static decimal CalulateTotal(decimal cost, decimal fixOHSubTotal, decimal varOHSubTotal)
    {
      return cost + fixOHSubTotal + varOHSubTotal;
    }

    /// <summary>
    /// An exact warehouse key is preferred over the "ALL" entry. A null or empty Costs, or no
    /// matching key, gives an empty string rather than null.
    /// </summary>
    public static string GetCostingType(this IItemCostingEntry entry, string warehouse)
    {
      string result = String.Empty;
      if (entry.Costs != null && entry.Costs.Any())
      {
        if(entry.Costs.Any(p => p.Key == warehouse))
        {
          var match = entry.Costs.First(p => p.Key == warehouse);
          result = match.Value.U_Type;
        } else if (entry.Costs.Any(p=>p.Key == "ALL")) {
          var match = entry.Costs.First(p => p.Key == "ALL");
          result = match.Value.U_Type;
        }
      }

      return result;
    }
    /// <summary>
    /// Uses the same warehouse-then-"ALL" lookup, but returns the price list only when that entry's
    /// type is "PL"; any other type gives an empty string.
    /// </summary>
    public static string GetPriceListID(this IItemCostingEntry entry, string warehouse)
    {
      string result = String.Empty;
      if (entry.Costs != null && entry.Costs.Any())
      {
        if (entry.Costs.Any(p => p.Key == warehouse))
        {
          var match = entry.Costs.First(p => p.Key == warehouse);
          result = match.Value.U_Type;
          // The entry read here is the warehouse one, so a warehouse entry of another type does
          // not fall through to the "ALL" price list.
          if (result == "PL")
          {
            match = entry.Costs.First(p => p.Key == warehouse);
            result = match.Value.U_PriceList;
          }
          else
          {
            result = string.Empty;
          }
        }
        else if (entry.Costs.Any(p => p.Key == "ALL"))
        {
          // Reached only when no entry exists for the warehouse itself.
          var match = entry.Costs.First(p => p.Key == "ALL");
          result = match.Value.U_Type;
          if (result == "PL")
          {
            match = entry.Costs.First(p => p.Key == "ALL");
            result = match.Value.U_PriceList;
          }
          else
          {
            result = string.Empty;
          }
        }
      }
      return result;
    }
  }
}
