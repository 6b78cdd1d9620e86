/*
 * Holds one name and value pair of settable strings that can be written to an XML file or string,
 * give its schema, and be loaded back from XML.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CallArgument : System.IDisposable, IBaseSap
	{
		
		string Name
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Value
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
		
		void FromXMLFile(string bstrFileName);
		
		void FromXMLString(string bstrXML);
	}
}
