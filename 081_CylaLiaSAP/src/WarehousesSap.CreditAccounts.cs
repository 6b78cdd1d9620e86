/*
 * Exposes six credit-account settings of a warehouse as string properties, each reading from and
 * writing straight to the wrapped warehouses object, so no value is stored or checked here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
  partial class WarehousesSap : BaseCOMBridge, Warehouses
  {
    /// <summary>
    /// Each getter reads the wrapped object anew rather than a cached copy, so it reflects any
    /// change made through that object.
    /// </summary>
    public string EUPurchaseCreditAcc { get => warehouses.EUPurchaseCreditAcc; set => this.warehouses.EUPurchaseCreditAcc = value; }
    public string ForeignPurchaseCreditAcc { get => warehouses.ForeignPurchaseCreditAcc; set => this.warehouses.ForeignPurchaseCreditAcc = value; }
    public string SalesCreditAcc { get => warehouses.SalesCreditAcc; set => this.warehouses.SalesCreditAcc = value; }
    public string SalesCreditEUAcc { get => warehouses.SalesCreditEUAcc; set => this.warehouses.SalesCreditEUAcc = value; }
    public string ExemptedCredits { get => warehouses.ExemptedCredits; set => this.warehouses.ExemptedCredits = value; }
    public string SalesCreditForeignAcc { get => warehouses.SalesCreditForeignAcc; set => this.warehouses.SalesCreditForeignAcc = value; }
  }
}
