/*
 * Exposes a warehouse's default-bin, auto-allocation, receiving-bin and purchase-balance-account
 * settings by forwarding each property to the shared `warehouses` object. Enum values are
 * converted between this library's enum types and the SAPbobsCOM ones through
 * `Wrapper.Wrapper.ConvertEnum`.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	internal partial class WarehousesSap : BaseCOMBridge, Warehouses, IBaseSap
	{
		public BoYesNoEnum DefaultBinEnforced
		{
			// The getter converts the SAP value into the local enum and the setter converts it
			// back, so every read or write goes straight to `warehouses` with no cached copy.
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(warehouses.DefaultBinEnforced);
			set => warehouses.DefaultBinEnforced = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}

		public BoDocWhsAutoIssueMethod AutoAllocOnIssue
		{
			get => Wrapper.Wrapper.ConvertEnum<BoDocWhsAutoIssueMethod>(warehouses.AutoAllocOnIssue);
			set => warehouses.AutoAllocOnIssue = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocWhsAutoIssueMethod>(value);
		}

		public BoYesNoEnum EnableReceivingBinLocations
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(warehouses.EnableReceivingBinLocations);
			set => warehouses.EnableReceivingBinLocations = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}

		public ReceivingBinLocationsMethodEnum ReceivingBinLocationsBy
		{
			get => Wrapper.Wrapper.ConvertEnum<ReceivingBinLocationsMethodEnum>(warehouses.ReceivingBinLocationsBy);
			set => warehouses.ReceivingBinLocationsBy = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReceivingBinLocationsMethodEnum>(value);
		}

		public string PurchaseBalanceAccount
		{
			// The string passes through unchanged, with no conversion step.
			get => warehouses.PurchaseBalanceAccount;
			set => warehouses.PurchaseBalanceAccount = value;
		}
	}
}
