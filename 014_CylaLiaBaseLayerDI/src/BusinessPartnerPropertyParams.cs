/*
 * Declares the lookup key for a property. PropertyCode can be set to choose a record, PropertyName
 * is get-only, and the object converts to and from XML files or strings.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPartnerPropertyParams : System.IDisposable, IBaseSap
	{
		
		int PropertyCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string PropertyName
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
		
		void FromXMLFile(string bstrFileName);
		
		void FromXMLString(string bstrXML);
	}
}
