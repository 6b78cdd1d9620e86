/*
 * Six read/write properties pass each value straight to and from the same-named member of the
 * housebankaccounts field, with no checks or conversion.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	internal partial class HouseBankAccountsSap: BaseCOMBridge, CylaLia.BaseLayer.DI.HouseBankAccounts
	{
        public string UserNo3
		{
			get
			{
				return housebankaccounts.UserNo3;
			}
			set
			{
				housebankaccounts.UserNo3 = value;
			}
		}
		
		public string UserNo4
		{
			get
			{
				return housebankaccounts.UserNo4;
			}
			set
			{
				housebankaccounts.UserNo4 = value;
			}
		}
		
		/// <summary>
		/// The IBAN is not format-checked here, so null or empty strings pass through unchanged.
		/// </summary>
		public string IBAN
		{
			get
			{
				return housebankaccounts.IBAN;
			}
			set
			{
				housebankaccounts.IBAN = value;
			}
		}
		
		public string DebtofDiscountedBillofExc
		{
			get
			{
				return housebankaccounts.DebtofDiscountedBillofExc;
			}
			set
			{
				housebankaccounts.DebtofDiscountedBillofExc = value;
			}
		}
		
		/// <summary>
		/// No range is enforced, so zero or negative day counts are forwarded as given.
		/// </summary>
		public int ToleranceDays
		{
			get
			{
				return housebankaccounts.ToleranceDays;
			}
			set
			{
				housebankaccounts.ToleranceDays = value;
			}
		}
		
		/// <summary>
		/// The amount is forwarded as a double, with no rounding or lower bound applied here.
		/// </summary>
		public double MinAmountofBillofExchang
		{
			get
			{
				return housebankaccounts.MinAmountofBillofExchang;
			}
			set
			{
				housebankaccounts.MinAmountofBillofExchang = value;
			}
		}
	}
}
