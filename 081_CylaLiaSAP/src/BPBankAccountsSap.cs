/*
 * Wraps a SAPbobsCOM.BPBankAccounts COM object, supplied once through the constructor, behind the
 * CylaLia BPBankAccounts interface, and forwards each property read and write straight to it.
 */
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
   [Wraps(WrapperType = typeof(global::SAPbobsCOM.BPBankAccounts))]
   partial class BPBankAccountsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.BPBankAccounts
   {
      /// <summary>
      /// Every forwarded property reads this field, so a null passed to the constructor makes those
      /// properties throw on access.
      /// </summary>
      private SAPbobsCOM.BPBankAccounts bpbankaccounts;
      public SAPbobsCOM.BPBankAccounts OriginalSapObject
      {
         get { return bpbankaccounts; }
         private set { this.bpbankaccounts = value; }
      }
      public BPBankAccountsSap(SAPbobsCOM.BPBankAccounts __bpbankaccounts)
		{
			this.bpbankaccounts = __bpbankaccounts;
		}
		/// <summary>
		/// Token is stored only in this wrapper and never reaches the SAP object.
		/// </summary>
		private string tokenValue;
		public string Token
		{
			get
			{
				return tokenValue;
			}
			set
			{
				this.tokenValue = value;
			}
		}
		private CylaLia.BaseLayer.DI.UserFields userfields;

		public int LogInstance {
			get { return bpbankaccounts.LogInstance; }
			set { bpbankaccounts.LogInstance = value; }
		}

		public string UserNo4 {
			get { return bpbankaccounts.UserNo4; }
			set { bpbankaccounts.UserNo4 = value; }
		}

		public string BPCode {
			get { return bpbankaccounts.BPCode; }
			set { bpbankaccounts.BPCode = value; }
		}
   }
}
