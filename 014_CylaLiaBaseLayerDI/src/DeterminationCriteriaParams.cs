/*
 * Declares the key for a determination criterion: a settable integer DmcId, with XML round-trip
 * methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DeterminationCriteriaParams : IDisposable, IBaseSap	{			
	int DmcId {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
