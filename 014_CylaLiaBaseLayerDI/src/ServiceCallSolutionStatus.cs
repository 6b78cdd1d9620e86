/*
 * Declares a solution status record with a read-only StatusId and editable Name and Description,
 * convertible to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallSolutionStatus : IDisposable, IBaseSap
	{
		int StatusId { get; }
		string Name { get; set; }
		string Description { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
