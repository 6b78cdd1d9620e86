/*
 * Declares an enumerable list of DeterminationCriteriaParams with an object-indexed Item and an
 * Add method. It has XML export but no XML import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DeterminationCriteriaParamsCollection : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DeterminationCriteriaParams Item(object vtIndex);
	DeterminationCriteriaParams Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
