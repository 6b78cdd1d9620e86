/*
 * Declares the service for problem subtypes. The add method returns a key, and the get and delete
 * methods take one. Update takes the full record, and the list method returns a collection of
 * keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// Picks the object kind that GetDataInterface builds; the caller casts the returned object.
	/// </summary>
	public enum ServiceCallProblemSubTypesServiceDataInterfaces
	{
		scpstsServiceCallProblemSubType = 0x0,
		scpstsServiceCallProblemSubTypeParamsCollection = 0x1,
		scpstsServiceCallProblemSubTypeParams = 0x2
	}

	[SAP]
	public interface ServiceCallProblemSubTypesService : IDisposable, IBaseSap
	{
		object GetDataInterface(ServiceCallProblemSubTypesServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		/// <summary>
		/// The caller sets ProblemSubTypeID on a params object before this call, since that is the
		/// only settable field of the key.
		/// </summary>
		ServiceCallProblemSubType GetServiceCallProblemSubType(ServiceCallProblemSubTypeParams pIServiceCallProblemSubTypeParams);
		ServiceCallProblemSubTypeParams AddServiceCallProblemSubType(ServiceCallProblemSubType pIServiceCallProblemSubType);
		void UpdateServiceCallProblemSubType(ServiceCallProblemSubType pIServiceCallProblemSubType);
		void DeleteServiceCallProblemSubType(ServiceCallProblemSubTypeParams pIServiceCallProblemSubTypeParams);
		ServiceCallProblemSubTypeParamsCollection GetServiceCallProblemSubTypeList();
	}
}
