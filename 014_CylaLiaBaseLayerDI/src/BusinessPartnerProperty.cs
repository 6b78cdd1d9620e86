/*
 * Declares one property record with an XML round trip. PropertyCode is get-only and PropertyName
 * is settable, the reverse of the params type, and UserFields is typed Fields rather than
 * UserFields.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPartnerProperty : System.IDisposable, IBaseSap
	{
		
		int PropertyCode
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string PropertyName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		Fields UserFields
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
