/*
 * Declares an enumerable, object-indexed list of DistributionRuleLine entries, with Add and XML
 * export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DistributionRuleLines : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DistributionRuleLine Item(object vtIndex);
	DistributionRuleLine Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
