/*
 * Declares a service that takes a filled SensitiveDataAccess object. Access returns a
 * SensitiveDataAccess, and IsDataSensitive returns a DataSensitiveStatus. GetDataInterface builds
 * either data object from the enum and returns it as object, so the caller must cast it.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	public enum SensitiveDataAccessServiceDataInterfaces
	{
		sdasSensitiveDataAccess = 0x0,
		sdasDataSensitiveStatus = 0x1
	}

	[SAP]
	public interface SensitiveDataAccessService : IDisposable, IBaseSap
	{
		object GetDataInterface(SensitiveDataAccessServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		SensitiveDataAccess Access(SensitiveDataAccess pISensitiveDataAccess);
		DataSensitiveStatus IsDataSensitive(SensitiveDataAccess pISensitiveDataAccess);
	}
}
