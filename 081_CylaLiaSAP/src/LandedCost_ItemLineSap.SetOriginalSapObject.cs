/*
 * Keeps the SAP landed cost item line object this bridge holds, replacing any earlier one.
 */
namespace CylaLia.SAP
{
  using CylaLia.BaseLayer.DI;

  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Wrapper;

  internal partial class LandedCost_ItemLineSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.LandedCost_ItemLine
  {
    public override void SetOriginalSapObject(object newObject)
    {
      // An object of another type throws InvalidCastException here; null is stored as is.
      this.landedcost_itemline = (SAPbobsCOM.LandedCost_ItemLine)newObject;
    }
  }
}
