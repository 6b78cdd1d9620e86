/*
 * Exposes distribution rules two to five, the price list and the automatic expenditure flag of a
 * landed cost item line by forwarding each read and write to the wrapped landedcost_itemline
 * object, converting the enum type where the two sides differ.
 */
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP {

	internal partial class LandedCost_ItemLineSap : BaseCOMBridge,CylaLia.BaseLayer.DI.LandedCost_ItemLine {
		
		/// <summary>
		/// Strings pass through unchanged in both directions, so each read returns whatever the
		/// wrapped line currently holds.
		/// </summary>
		public System.String DistributionRule2 { get { return this.landedcost_itemline.DistributionRule2; } set {this.landedcost_itemline.DistributionRule2 =value; } }
		public System.String DistributionRule3 { get { return this.landedcost_itemline.DistributionRule3; } set {this.landedcost_itemline.DistributionRule3 =value; } }
		public System.String DistributionRule4 { get { return this.landedcost_itemline.DistributionRule4; } set {this.landedcost_itemline.DistributionRule4 =value; } }
		public System.String DistributionRule5 { get { return this.landedcost_itemline.DistributionRule5; } set {this.landedcost_itemline.DistributionRule5 =value; } }
		public System.Int32 PriceList { get { return this.landedcost_itemline.PriceList; } set {this.landedcost_itemline.PriceList =value; } }
		/// <summary>
		/// The interface and the wrapped object use different BoYesNoEnum types, so ConvertEnum
		/// maps the value each way.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum AutomaticExpenditure { get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.landedcost_itemline.AutomaticExpenditure); } set {this.landedcost_itemline.AutomaticExpenditure =CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
		
	}
}
