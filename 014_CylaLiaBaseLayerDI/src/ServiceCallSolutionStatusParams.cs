/*
 * Declares the key for a solution status: StatusId is settable here, and Name is read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallSolutionStatusParams : IDisposable, IBaseSap
	{
		int StatusId { get; set; }
		string Name { get; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
