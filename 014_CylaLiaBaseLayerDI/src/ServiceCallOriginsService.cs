/*
 * Declares the service for origins. AddServiceCallOrigin returns a key for the new record, and
 * GetServiceCallOrigin and DeleteServiceCallOrigin take that key. UpdateServiceCallOrigin takes
 * the full record, and GetServiceCallOriginList returns a list of keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// Picks the object kind that GetDataInterface returns as an untyped object.
	/// </summary>
	public enum ServiceCallOriginsServiceDataInterfaces
	{
		scosServiceCallOrigin = 0x0,
		scosServiceCallOriginParamsCollection = 0x1,
		scosServiceCallOriginParams = 0x2
	}

	[SAP]
	public interface ServiceCallOriginsService : IDisposable, IBaseSap
	{
		object GetDataInterface(ServiceCallOriginsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		ServiceCallOriginParams AddServiceCallOrigin(ServiceCallOrigin pIServiceCallOrigin);
		void UpdateServiceCallOrigin(ServiceCallOrigin pIServiceCallOrigin);
		void DeleteServiceCallOrigin(ServiceCallOriginParams pIServiceCallOriginParams);
		ServiceCallOrigin GetServiceCallOrigin(ServiceCallOriginParams pIServiceCallOriginParams);
		ServiceCallOriginParamsCollection GetServiceCallOriginList();
	}
}
