/*
 * Declares one distribution rule line: a center code, the total in that center, and effective-from
 * and effective-to dates.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DistributionRuleLine : IDisposable, IBaseSap	{			
	string CenterCode {get;set;}
	double TotalInCenter {get;set;}
	System.DateTime Effectivefrom {get;set;}
	System.DateTime EffectiveTo {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
