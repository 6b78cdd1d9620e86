/*
 * Declares the key for a problem type: ProblemTypeID is settable here, and Name is read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallProblemTypeParams : IDisposable, IBaseSap
	{
		int ProblemTypeID { get; set; }
		string Name { get; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
