/*
 * Declares the dimension service with get, update and list operations only. Its method names carry
 * the Dimension prefix, and it has no add or delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DimensionsService : IDisposable, IBaseSap	{			object GetDataInterface(DimensionsServiceDataInterfaces enumMSDI);
	object GetDataInterfaceFromXMLFile(string bstrFileName);
	object GetDataInterfaceFromXMLString(string bstrXMLString);
	void UpdateDimension(Dimension pIDimension);
	Dimension GetDimension(DimensionParams pIDimensionParams);
	DimensionsParams GetDimensionList();
}

	/// <summary>
	/// Argument to GetDataInterface. Values 0 to 2 name the dimension, key collection and key
	/// interfaces.
	/// </summary>
	public enum DimensionsServiceDataInterfaces
	{ 
		dsDimension = 0,
		dsDimensionsParams = 1,
		dsDimensionParams = 2
	}
}
