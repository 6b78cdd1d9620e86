/*
 * Declares the depreciation type pool service. Add takes a full pool and returns its key, Get and
 * Delete take that key, Update takes the full pool, and GetList returns all keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationTypePoolsService : IDisposable, IBaseSap	{			object GetDataInterface(DepreciationTypePoolsServiceDataInterfaces enumMSDI);
	object GetDataInterfaceFromXMLFile(string bstrFileName);
	object GetDataInterfaceFromXMLString(string bstrXMLString);
	DepreciationTypePool Get(DepreciationTypePoolParams pIDepreciationTypePoolParams);
	DepreciationTypePoolParams Add(DepreciationTypePool pIDepreciationTypePool);
	void Update(DepreciationTypePool pIDepreciationTypePool);
	void Delete(DepreciationTypePoolParams pIDepreciationTypePoolParams);
	DepreciationTypePoolParamsCollection GetList();
}

	/// <summary>
	/// Argument to GetDataInterface. It picks the pool, the key collection or a single key
	/// interface, by values 0 to 2.
	/// </summary>
	public enum DepreciationTypePoolsServiceDataInterfaces
	{ 
		dtpsDepreciationTypePool = 0,
		dtpsDepreciationTypePoolParamsCollection = 1,
		dtpsDepreciationTypePoolParams = 2
	}
}
