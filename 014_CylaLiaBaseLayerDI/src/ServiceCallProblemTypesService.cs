/*
 * Declares the service for problem types. AddServiceCallProblemType returns a key, which the get
 * and delete methods take. Update takes the full record, and the list method returns a collection
 * of keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// Picks the object kind that GetDataInterface builds; the caller casts the returned object.
	/// </summary>
	public enum ServiceCallProblemTypesServiceDataInterfaces
	{
		scptsServiceCallProblemType = 0x0,
		scptsServiceCallProblemTypeParamsCollection = 0x1,
		scptsServiceCallProblemTypeParams = 0x2
	}

	[SAP]
	public interface ServiceCallProblemTypesService : IDisposable, IBaseSap
	{
		object GetDataInterface(ServiceCallProblemTypesServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		ServiceCallProblemTypeParams AddServiceCallProblemType(ServiceCallProblemType pIServiceCallProblemType);
		void UpdateServiceCallProblemType(ServiceCallProblemType pIServiceCallProblemType);
		void DeleteServiceCallProblemType(ServiceCallProblemTypeParams pIServiceCallProblemTypeParams);
		ServiceCallProblemType GetServiceCallProblemType(ServiceCallProblemTypeParams pIServiceCallProblemTypeParams);
		ServiceCallProblemTypeParamsCollection GetServiceCallProblemTypeList();
	}
}
