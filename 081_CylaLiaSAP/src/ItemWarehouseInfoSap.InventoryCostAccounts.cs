/*
 * Exposes a lock flag and five account strings of an item's warehouse info by forwarding every get
 * and set to the wrapped itemwarehouseinfo object, so no value is stored in this class.
 */
namespace CylaLia.SAP
{
	using CylaLia.SAP.BaseCom;
	using CylaLia.BaseLayer;
	using CylaLia.BaseLayer.DI;
	using SAPbobsCOM;
	using CylaLia.SAP.Wrapper;


	/// <summary>
	/// Item master data-Warehouse Info
	/// </summary>
	internal partial class ItemWarehouseInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemWarehouseInfo
	{
		public CylaLia.BaseLayer.DI.BoYesNoEnum Locked
		{
		// ConvertEnum maps the SAPbobsCOM flag to the interface's own BoYesNoEnum, so callers
		// never handle the COM enum type.
		get {return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(itemwarehouseinfo.Locked);}
		// The setter converts back the other way before writing to the COM object.
		set { itemwarehouseinfo.Locked = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);}
		}
		/// <summary>
		/// Account strings pass through as they are, with no conversion or checks here.
		/// </summary>
		public string InventoryAccount
		{
		get {return itemwarehouseinfo.InventoryAccount;}
		set { itemwarehouseinfo.InventoryAccount = value;}
		}
		public string CostAccount
		{
		get {return itemwarehouseinfo.CostAccount;}
		set { itemwarehouseinfo.CostAccount = value;}
		}
		public string TransferAccount
		{
		get {return itemwarehouseinfo.TransferAccount;}
		set { itemwarehouseinfo.TransferAccount = value;}
		}
		public string RevenuesAccount
		{
		get {return itemwarehouseinfo.RevenuesAccount;}
		set { itemwarehouseinfo.RevenuesAccount = value;}
		}
		public string VarienceAccount
		{
		get {return itemwarehouseinfo.VarienceAccount;}
		set { itemwarehouseinfo.VarienceAccount = value;}
		}
	}
}
