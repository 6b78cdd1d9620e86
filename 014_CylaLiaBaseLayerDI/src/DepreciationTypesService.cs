/*
 * Declares the depreciation type service. Add takes a full DepreciationType and returns its key,
 * Get and Delete take the key, Update takes the full record, and GetList returns the key
 * collection.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationTypesService : IDisposable, IBaseSap	{			object GetDataInterface(DepreciationTypesServiceDataInterfaces enumMSDI);
	object GetDataInterfaceFromXMLFile(string bstrFileName);
	object GetDataInterfaceFromXMLString(string bstrXMLString);
	DepreciationType Get(DepreciationTypeParams pIDepreciationTypeParams);
	DepreciationTypeParams Add(DepreciationType pIDepreciationType);
	void Update(DepreciationType pIDepreciationType);
	void Delete(DepreciationTypeParams pIDepreciationTypeParams);
	DepreciationTypeParamsCollection GetList();
}

	/// <summary>
	/// Argument to GetDataInterface. Values 0 to 2 name the type, key collection and key
	/// interfaces.
	/// </summary>
	public enum DepreciationTypesServiceDataInterfaces
	{ 
		dtsDepreciationType = 0,
		dtsDepreciationTypeParamsCollection = 1,
		dtsDepreciationTypeParams = 2
	}
}
