/*
 * Adapts the SAP Business One COM accounts service to the CylaLia DI AccountsService interface.
 * Calls convert CylaLia enums and wrapper arguments to their SAP counterparts, forward them to the
 * COM object in accountsservice, and wrap any returned COM object with this instance as its
 * parent. OriginalSapObject and the base-class accessors share that field, and DisposeImp releases
 * and clears it, so no call should follow disposal.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AccountsService))]
	class AccountsServiceSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AccountsService
	{
		private SAPbobsCOM.AccountsService accountsservice;
        public SAPbobsCOM.AccountsService OriginalSapObject { get => accountsservice; private set => accountsservice = value; }

        public AccountsServiceSap(SAPbobsCOM.AccountsService __accountsservice)
		{
			this.accountsservice = __accountsservice;
		}
        string token;
        public string Token { get => token; set => token = value; }

        public object GetDataInterface(CylaLia.BaseLayer.DI.AccountsServiceDataInterfaces enumMSDI)
		{
			// The enum is converted first because the SAP method accepts only its own
			// AccountsServiceDataInterfaces type.
			var dataInterface = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AccountsServiceDataInterfaces>(enumMSDI);
			return Wrapper.Wrapper.GetWrapper(accountsservice.GetDataInterface(dataInterface), this);
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
            return Wrapper.Wrapper.GetWrapper(accountsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
            return Wrapper.Wrapper.GetWrapper(accountsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

		public void CreateOpenBalance(CylaLia.BaseLayer.DI.OpenningBalanceAccount pIOpenningBalanceAccount, CylaLia.BaseLayer.DI.GLAccounts pGLAccounts)
		{
			// Both arguments must be the SAP wrapper types; any other implementation makes the
			// as-cast yield null and the property access throw.
			var OpenningBalanceAccount = (pIOpenningBalanceAccount as OpenningBalanceAccountSap).OriginalSapObject;
			var GLAccounts = (pGLAccounts as GLAccountsSap).OriginalSapObject;

			accountsservice.CreateOpenBalance(OpenningBalanceAccount, GLAccounts);
            Execute(this.OriginalSapObject, "CreateOpenBalance");
        }

		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

        public override object GetOriginalSapObject()
        {
            return this.accountsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is not an
            // SAPbobsCOM.AccountsService.
            this.accountsservice= (SAPbobsCOM.AccountsService)newObject;
        }
	}
}
