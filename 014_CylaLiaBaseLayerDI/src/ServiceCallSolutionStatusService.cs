/*
 * Declares the service for solution statuses. AddServiceCallSolutionStatus returns a key, which
 * the get and delete methods take. Update takes the full record, and the list method returns a
 * collection of keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// Picks the object kind that GetDataInterface builds; the caller casts the returned object.
	/// </summary>
	public enum ServiceCallSolutionStatusServiceDataInterfaces
	{
		sscssServiceCallSolutionStatus = 0x0,
		sscssServiceCallSolutionStatusParamsCollection = 0x1,
		sscssServiceCallSolutionStatusParams = 0x2
	}

	[SAP]
	public interface ServiceCallSolutionStatusService : IDisposable, IBaseSap
	{
		object GetDataInterface(ServiceCallSolutionStatusServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		ServiceCallSolutionStatusParams AddServiceCallSolutionStatus(ServiceCallSolutionStatus pIServiceCallSolutionStatus);
		void UpdateServiceCallSolutionStatus(ServiceCallSolutionStatus pIServiceCallSolutionStatus);
		void DeleteServiceCallSolutionStatus(ServiceCallSolutionStatusParams pIServiceCallSolutionStatusParams);
		/// <summary>
		/// The caller sets StatusId on a params object first, since it is the only settable field
		/// of that key.
		/// </summary>
		ServiceCallSolutionStatus GetServiceCallSolutionStatus(ServiceCallSolutionStatusParams pIServiceCallSolutionStatusParams);
		ServiceCallSolutionStatusParamsCollection GetServiceCallSolutionStatusList();
	}
}
