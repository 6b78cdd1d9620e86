/*
 * Exposes a warehouse's use-tax flag and several expense and inflation account codes through the
 * base layer's Warehouses interface, reading and writing each one directly on the wrapped SAP
 * warehouse object held in the warehouses field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using DIBoYesNoEnum = CylaLia.BaseLayer.DI.BoYesNoEnum;
using SapBoYesNoEnum = SAPbobsCOM.BoYesNoEnum;


namespace CylaLia.SAP
{
	partial class WarehousesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Warehouses, IBaseSap
    {
		/// <summary>
		/// The base layer and SAP each define their own yes/no enum, so values are converted in
		/// both directions rather than assigned directly.
		/// </summary>
		public DIBoYesNoEnum AllowUseTax
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<DIBoYesNoEnum>(warehouses.AllowUseTax);
			}
			set
			{
				// Converted before assignment because the SAP object only accepts its own enum
				// type.
				warehouses.AllowUseTax = Wrapper.Wrapper.ConvertEnum<SapBoYesNoEnum>(value);
			}
		}

		/// <summary>
		/// The account properties have no checks or conversion here, so any string, empty or null
		/// included, reaches the SAP object unchanged.
		/// </summary>
		public string CostInflationAccount
		{
			get
			{
				return warehouses.CostInflationAccount;
			}
			set
			{
				warehouses.CostInflationAccount = value;
			}
		}

		public string ForeignExpensesAccount
		{
			get
			{
				return warehouses.ForeignExpensesAccount;
			}
			set
			{
				warehouses.ForeignExpensesAccount = value;
			}
		}
		
		public string EUExpensesAccount
		{
			get
			{
				return warehouses.EUExpensesAccount;
			}
			set
			{
				warehouses.EUExpensesAccount = value;
			}
		}

		public string CostInflationOffsetAccount
		{
			get
			{
				return warehouses.CostInflationOffsetAccount;
			}
			set
			{
				warehouses.CostInflationOffsetAccount = value;
			}
		}

		public string ExpensesClearingAccount
		{
			get
			{
				return warehouses.ExpensesClearingAccount;
			}
			set
			{
				warehouses.ExpensesClearingAccount = value;
			}
		}
	}
}
