/*
 * Indexed collection of property parameter objects with Count, an enumerator, Item and Add, which
 * returns the new element. It writes itself out as XML but has no method for reading XML back.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPartnerPropertiesParams : System.IDisposable, IBaseSap
	{
		
		int Count
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		[Log(AttributeExclude=true)]
		System.Collections.IEnumerator GetEnumerator();
		
		BusinessPartnerPropertyParams Item(object vtIndex);
		
		BusinessPartnerPropertyParams Add();
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
	}
}
