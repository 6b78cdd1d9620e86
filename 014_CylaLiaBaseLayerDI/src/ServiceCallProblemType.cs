/*
 * Declares a problem type record with a read-only ProblemTypeID and editable Name and Description,
 * convertible to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallProblemType : IDisposable, IBaseSap
	{
		int ProblemTypeID { get; }
		string Name { get; set; }
		string Description { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
