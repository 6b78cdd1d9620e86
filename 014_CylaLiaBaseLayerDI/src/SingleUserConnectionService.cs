/*
 * Declares a disposable service that returns data interfaces by enum value or from XML. Get
 * returns a SingleUserConnection for a SingleUserConnectionParams, and Update accepts one.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	using PostSharp.Patterns.Contracts;
	using PostSharp.Patterns.Diagnostics;



	[SAP]

	public interface SingleUserConnectionService : System.IDisposable, IBaseSap
	{
		/// <summary>
		/// Returns object, so callers must cast the result before using it.
		/// </summary>
		object GetDataInterface(CylaLia.BaseLayer.DI.SingleUserConnectionServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		CylaLia.BaseLayer.DI.SingleUserConnection Get(CylaLia.BaseLayer.DI.SingleUserConnectionParams pISingleUserConnectioParams);
		void Update(CylaLia.BaseLayer.DI.SingleUserConnection pISingleUserConnection);

	}
}
