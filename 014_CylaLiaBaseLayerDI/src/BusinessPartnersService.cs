/*
 * Declares a service that creates opening balances from an OpenningBalanceAccount and a BPCodes
 * object. GetDataInterface returns object and needs a cast; its enum member names match those two
 * parameter types.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPartnersService : System.IDisposable, IBaseSap
	{
		
		object GetDataInterface(BusinessPartnersServiceDataInterfaces enumMSDI);
		
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		
		void CreateOpenBalance(OpenningBalanceAccount pIOpenningBalanceAccount, BPCodes pBPCodes);
	}
	
	public enum BusinessPartnersServiceDataInterfaces : int
	{
		
		bpsdiOpenningBalanceAccount = 0,
		
		bpsdiBPCodes = 1,
	}
}
