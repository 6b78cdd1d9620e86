/*
 * Declares a request object that names a table, four key parts and a property by name or ID,
 * together with a property value. It can be converted to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SensitiveDataAccess : IDisposable, IBaseSap
	{
		string Table { get; set; }
		string Key1 { get; set; }
		string Key2 { get; set; }
		string Key3 { get; set; }
		string Key4 { get; set; }
		string PropertyName { get; set; }
		int PropertyID { get; set; }
		string PropertyValue { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
