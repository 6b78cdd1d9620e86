/*
 * Declares a service with no add or delete. A caller sets DocEntry on a params object, calls Get,
 * edits the returned detail and passes it to Update.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	public enum SerialNumberDetailsServiceDataInterfaces
	{
		sndsSerialNumberDetail = 0x0,
		sndsSerialNumberDetailParams = 0x1
	}

	[SAP]
	public interface SerialNumberDetailsService : IDisposable, IBaseSap
	{
		object GetDataInterface(SerialNumberDetailsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		void Update(SerialNumberDetail pISerialNumberDetail);
		SerialNumberDetail Get(SerialNumberDetailParams pISerialNumberDetailParams);
	}
}
