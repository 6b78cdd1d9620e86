/*
 * Indexed collection of CampaignBusinessPartner objects with Count, an enumerator, Item, Add and
 * XML output. Unlike the other collections here, it also has Remove by an object-typed index.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CampaignBusinessPartners : System.IDisposable, IBaseSap
	{
		
		int Count
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		[Log(AttributeExclude=true)]
		System.Collections.IEnumerator GetEnumerator();
		
		CampaignBusinessPartner Item(object vtIndex);
		
		CampaignBusinessPartner Add();
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
		
		void Remove(object vtIndex);
	}
}
