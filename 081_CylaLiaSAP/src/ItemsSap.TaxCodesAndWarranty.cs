/*
 * Each property reads and writes straight through to the items object shared across this partial
 * class, so no value is cached here. Changes reach SAPbobsCOM only when that object is saved.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using Items = SAPbobsCOM.Items;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge , CylaLia.BaseLayer.DI.Items
    {
		public string ItemCountryOrg
		{
			get
			{
				return items.ItemCountryOrg;
			}
			set
			{
				items.ItemCountryOrg = value;
			}
		}
		
		public string SWW
		{
			get
			{
				return items.SWW;
			}
			set
			{
				items.SWW = value;
			}
		}
		
		public string ApTaxCode
		{
			get
			{
				return items.ApTaxCode;
			}
			set
			{
				items.ApTaxCode = value;
			}
		}
		
		public string ArTaxCode
		{
			get
			{
				return items.ArTaxCode;
			}
			set
			{
				items.ArTaxCode = value;
			}
		}
		
		/// <summary>
		/// The only property that converts its value: Wrapper.ConvertEnum maps between this layer's
		/// BoInventorySystem and SAPbobsCOM.BoInventorySystem in both directions.
		/// </summary>
		public BoInventorySystem CostAccountingMethod
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoInventorySystem>(items.CostAccountingMethod);
			}
			set
			{
				items.CostAccountingMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoInventorySystem>(value);
			}
		}
		
		public string WarrantyTemplate
		{
			get
			{
				return items.WarrantyTemplate;
			}
			set
			{
				items.WarrantyTemplate = value;
			}
		}
		
	}
}
