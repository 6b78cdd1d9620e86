/*
 * Declares the depreciation area service. Get and Delete take a params key, Add takes a full
 * DepreciationArea and returns its key, Update takes the full record, and GetList returns the key
 * collection.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationAreasService : IDisposable, IBaseSap	{			object GetDataInterface(DepreciationAreasServiceDataInterfaces enumMSDI);
	object GetDataInterfaceFromXMLFile(string bstrFileName);
	object GetDataInterfaceFromXMLString(string bstrXMLString);
	DepreciationArea Get(DepreciationAreaParams pIDepreciationAreaParams);
	DepreciationAreaParams Add(DepreciationArea pIDepreciationArea);
	void Delete(DepreciationAreaParams pIDepreciationAreaParams);
	void Update(DepreciationArea pIDepreciationArea);
	DepreciationAreaParamsCollection GetList();
}

	/// <summary>
	/// Argument to GetDataInterface. Each value, 0 to 2, names one of the three data interfaces the
	/// service uses.
	/// </summary>
	public enum DepreciationAreasServiceDataInterfaces
	{ 
		dasDepreciationArea = 0,
		dasDepreciationAreaParamsCollection = 1,
		dasDepreciationAreaParams = 2
	}
}
