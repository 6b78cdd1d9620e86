/*
 * Exposes six account-code string properties of an advanced G/L account rule, each passing gets
 * and sets straight through to the same-named member of the glaccountadvancedrule field, so values
 * live only in that object and nothing is cached or checked here. That field must be assigned
 * before any property is used, or access throws a NullReferenceException.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
	partial class GLAccountAdvancedRuleSap : BaseCOMBridge, GLAccountAdvancedRule
	{
		#region GLAccountAdvancedRule Members

		/// <summary>
		/// Values are forwarded unchanged, so null or empty strings reach the wrapped rule as
		/// given.
		/// </summary>
		public string DecreasingAccount
		{
			get
			{
				return glaccountadvancedrule.DecreasingAccount;
			}
			set
			{
				glaccountadvancedrule.DecreasingAccount = value;
			}
		}

		public string IncreasingAccount
		{
			get
			{
				return glaccountadvancedrule.IncreasingAccount;
			}
			set
			{
				glaccountadvancedrule.IncreasingAccount = value;
			}
		}

		public string ReturningAccount
		{
			get
			{
				return glaccountadvancedrule.ReturningAccount;
			}
			set
			{
				glaccountadvancedrule.ReturningAccount = value;
			}
		}

		public string EURevenuesAccount
		{
			get
			{
				return glaccountadvancedrule.EURevenuesAccount;
			}
			set
			{
				glaccountadvancedrule.EURevenuesAccount = value;
			}
		}

		public string EUExpensesAccount
		{
			get
			{
				return glaccountadvancedrule.EUExpensesAccount;
			}
			set
			{
				glaccountadvancedrule.EUExpensesAccount = value;
			}
		}

		/// <summary>
		/// This name keeps the shortened Acc form of the wrapped member it forwards to.
		/// </summary>
		public string ForeignRevenueAcc
		{
			get
			{
				return glaccountadvancedrule.ForeignRevenueAcc;
			}
			set
			{
				glaccountadvancedrule.ForeignRevenueAcc = value;
			}
		}

		#endregion
	}
}
