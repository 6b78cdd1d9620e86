/*
 * Wraps a single read-only DataSensitiveStatusEnum value with XML round-trip methods. A caller can
 * load a status from XML and read it but cannot assign it through the interface.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DataSensitiveStatus : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================
		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();
		void FromXMLFile (string bstrFileName);
		void FromXMLString (string bstrXML);

		// ================================================================
		// Properties
		// ================================================================
		DataSensitiveStatusEnum DataSensitiveStatus {get;}
	}

	public enum DataSensitiveStatusEnum
	{
		/// <summary>
		/// Values are explicit, 0 through 5; dss_Error is 4, which places it among the status
		/// values rather than at either end.
		/// </summary>
		dss_FieldNotSentive = 0, 
		dss_DataSubjectNotNaturalPerson = 1, 
		dss_DataSubjectIsBlockedOrErased = 2, 
		dss_DataIsSensitive = 3, 
		dss_Error = 4, 
		dss_TransactionIsErased = 5
	}
}
