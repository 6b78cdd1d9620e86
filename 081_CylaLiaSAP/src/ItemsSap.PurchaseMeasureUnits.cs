/*
 * Exposes three purchase measurement units as integers and three revenue or expense account values
 * as strings, passing each get and set straight through to the same-named member of the wrapped
 * items object with no conversion, validation or caching, so reads reflect that object's current
 * state.
 */
namespace CylaLia.SAP
{
	using CylaLia.SAP.Wrapper;
	using CylaLia.SAP.BaseCom;
	using System;
				using CylaLia.BaseLayer.DI;
		
				
		internal partial class ItemsSap : BaseCOMBridge, Items
			{			
								
							
						

		/// <summary>
		/// No range check happens here; any integer given is handed to items unchanged.
		/// </summary>
		public System.Int32 PurchaseLengthUnit
		{
			get
			{
				return items.PurchaseLengthUnit;
			}
			set
			{
				items.PurchaseLengthUnit = value;
			}
		}
		
						
							
						

		public System.Int32 PurchaseHeightUnit
		{
			get
			{
				return items.PurchaseHeightUnit;
			}
			set
			{
				items.PurchaseHeightUnit = value;
			}
		}
		
						
							
						

		public System.Int32 PurchaseWeightUnit
		{
			get
			{
				return items.PurchaseWeightUnit;
			}
			set
			{
				items.PurchaseWeightUnit = value;
			}
		}
		
						
							
						

		/// <summary>
		/// Strings pass through as given, including null or empty, with no trimming.
		/// </summary>
		public System.String ForeignRevenuesAccount
		{
			get
			{
				return items.ForeignRevenuesAccount;
			}
			set
			{
				items.ForeignRevenuesAccount = value;
			}
		}
		
						
							
						

		public System.String ECRevenuesAccount
		{
			get
			{
				return items.ECRevenuesAccount;
			}
			set
			{
				items.ECRevenuesAccount = value;
			}
		}
		
						
							
						

		public System.String ForeignExpensesAccount
		{
			get
			{
				return items.ForeignExpensesAccount;
			}
			set
			{
				items.ForeignExpensesAccount = value;
			}
		}
	}
}
