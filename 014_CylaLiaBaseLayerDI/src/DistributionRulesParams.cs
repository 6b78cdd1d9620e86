/*
 * Declares an enumerable list of DistributionRuleParams with an object-indexed Item and an Add
 * method, plus XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DistributionRulesParams : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DistributionRuleParams Item(object vtIndex);
	DistributionRuleParams Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
