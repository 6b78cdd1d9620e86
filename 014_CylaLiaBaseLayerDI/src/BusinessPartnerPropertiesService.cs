/*
 * Declares a service whose lookup-and-update flow passes through two types. A params object, whose
 * PropertyCode is settable, goes to GetBusinessPartnerProperty, and the property returned, whose
 * PropertyName is settable, goes back through UpdateBusinessPartnerProperty.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPartnerPropertiesService : System.IDisposable, IBaseSap
	{
		
		/// <summary>
		/// Returns object, so callers must cast the result. An explicit cast to an interface the
		/// object doesn't implement throws InvalidCastException.
		/// </summary>
		object GetDataInterface(BusinessPartnerPropertiesServiceDataInterfaces enumMSDI);
		
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		
		void UpdateBusinessPartnerProperty(BusinessPartnerProperty pIBusinessPartnerProperty);
		
		BusinessPartnerProperty GetBusinessPartnerProperty(BusinessPartnerPropertyParams pIBusinessPartnerPropertyParams);
		
		BusinessPartnerPropertiesParams GetBusinessPartnerPropertyList();
	}
	
	public enum BusinessPartnerPropertiesServiceDataInterfaces : int
	{
		
		bppsBusinessPartnerProperty = 0,
		
		bppsBusinessPartnerPropertiesParams = 1,
		
		bppsBusinessPartnerPropertyParams = 2,
	}
}
