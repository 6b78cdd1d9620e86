/*
 * Exposes the customs values, cost totals, volume, base line, project and distribution rule of a
 * landed-cost item line by forwarding each property get and set directly to the wrapped
 * landedcost_itemline object, with no conversion or validation. The totals and FOB figures have no
 * setter, so they can only be read through this class.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
 internal partial class  LandedCost_ItemLineSap : BaseCOMBridge ,LandedCost_ItemLine
  {
    /// <summary>
    /// Nothing is stored in this class, so a read returns whatever the wrapped object currently
    /// holds.
    /// </summary>
    public  double CustomsValue
    {
        set { this.landedcost_itemline.CustomsValue = value; }
        get { return this.landedcost_itemline.CustomsValue; }
    }
    public  double CustomsValueFC
    {
        set { this.landedcost_itemline.CustomsValueFC = value; }
        get { return this.landedcost_itemline.CustomsValueFC; }
    }
    /// <summary>
    /// This is read-only here, and assigning it through this interface will not compile.
    /// </summary>
    public  double TotalCosts
    {
        get { return this.landedcost_itemline.TotalCosts; }
    }
    public  double TotalCostsFC
    {
        get { return this.landedcost_itemline.TotalCostsFC; }
    }
    public  double TotalVolume
    {
        set { this.landedcost_itemline.TotalVolume = value; }
        get { return this.landedcost_itemline.TotalVolume; }
    }
    /// <summary>
    /// Unlike the double-valued amounts around it, this is an int and is passed through unchanged.
    /// </summary>
    public  int BaseLine
    {
        set { this.landedcost_itemline.BaseLine = value; }
        get { return this.landedcost_itemline.BaseLine; }
    }
    public  double TotalLineProjectedCustoms
    {
        get { return this.landedcost_itemline.TotalLineProjectedCustoms; }
    }
    public  double AllocatedCostsLineTotal
    {
        get { return this.landedcost_itemline.AllocatedCostsLineTotal; }
    }
    public  double FOBandIncludedCosts
    {
        get { return this.landedcost_itemline.FOBandIncludedCosts; }
    }
    public  double FOBandIncludedCostsFC
    {
        get { return this.landedcost_itemline.FOBandIncludedCostsFC; }
    }
    /// <summary>
    /// Strings pass through unchecked, so a null or empty value reaches the wrapped object exactly
    /// as given.
    /// </summary>
    public  string Project
    {
        set { this.landedcost_itemline.Project = value; }
        get { return this.landedcost_itemline.Project; }
    }
    public  string DistributionRule
    {
        set { this.landedcost_itemline.DistributionRule = value; }
        get { return this.landedcost_itemline.DistributionRule; }
    }
    
  }
}
