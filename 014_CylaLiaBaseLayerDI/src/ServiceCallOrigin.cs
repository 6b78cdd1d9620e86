/*
 * Declares an origin record with a read-only OriginID and editable Name and Description,
 * convertible to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallOrigin : IDisposable, IBaseSap
	{
		int OriginID { get; }
		string Name { get; set; }
		string Description { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
