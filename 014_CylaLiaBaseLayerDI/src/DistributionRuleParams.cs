/*
 * Declares the key for a distribution rule. FactorCode can be set, and FactorDescription can only
 * be read.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DistributionRuleParams : IDisposable, IBaseSap	{			
	string FactorCode {get;set;}
	string FactorDescription {get;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
