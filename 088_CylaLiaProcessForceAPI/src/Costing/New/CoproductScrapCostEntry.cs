/*
 * Holds one coproduct or scrap cost line and converts its cost components to and from a rolled
 * price. GetPrice resolves a rolled costs entry from the container and fills it only for lines of
 * type "ML". SetPrice copies the four TC components of a given price into this line's cost fields,
 * so a later GetPrice returns them negated.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New
{
  public class CoproductScrapCostEntry : ICpScrCostEntry
  {
    /// <summary>
    /// Resolves the rolled costs entry on each GetPrice call.
    /// </summary>
    private readonly IContainer _container;

    public CoproductScrapCostEntry(IContainer container)
    {
      _container = container;
    }

    public CPSCType DataType { get; set; }
    public string Code { get; set; }
    public int U_LineNum { get; set; }
    public string U_Use { get; set; }
    public string U_WhsCode { get; set; }
    public int U_SequenceNo { get; set; }
    public string U_ItemCode { get; set; }

    [Log]
    public IRolledPrice GetPrice()
    {
      IRolledCostsEntry rce = _container.GetInstance<IRolledCostsEntry>();
      // Any type other than "ML" returns the entry without setting its CA fields.
      switch (U_Type)
      {
        case "ML":
          // A zero item cost falls back to U_WhenZero, so ItemCost 0 and WhenZero 5 give
          // CAMaterial -5; every component is negated.
          rce.CAMaterial = (U_ItemCost == 0 ? U_WhenZero : U_ItemCost) * -1;
          rce.CAResources = U_RscCost * -1;
          rce.CAFixOH = U_FixOH * -1;
          rce.CAVarOH = U_VarOH * -1;
          break;
      }

      return rce;
    }

    [Log]
    public void SetPrice(IRolledPrice price)
    {
      // Overwrites the cost fields and leaves the percentage fields unchanged.
      U_ItemCost = price.TCMaterial;
      U_RscCost = price.TCResources;
      U_FixOH = price.TCFixOH;
      U_VarOH = price.TCVarOH;
    }

    public string U_Type { get; set; }
    public string U_PriceList { get; set; }
    /// <summary>
    /// Material cost that GetPrice uses when U_ItemCost is zero.
    /// </summary>
    public decimal U_WhenZero { get; set; }
    public decimal U_ItemCost { get; set; }
    public decimal U_ItemCostPrct { get; set; }
    public decimal U_ItemCostPrctValue { get; set; }

    public decimal U_RscCost { get; set; }
    public decimal U_RscCostPrct { get; set; }
    public decimal U_RscCostPrctValue { get; set; }
    public decimal U_FixOH { get; set; }
    public decimal U_FixOHPrct { get; set; }
    public decimal U_FixOHPrctValue { get; set; }
    public decimal U_VarOH { get; set; }
    public decimal U_VarOHPrct { get; set; }
    public decimal U_VarOHPrctValue { get; set; }
    public string CostingCategoryCode { get; set; }
    public ItemKey ItemKey { get; set; }
    public ItemCostingKey CostKey { get; set; }
    public string U_Remarks { get; set; }
    public int LineId { get; set; }
  }
}
