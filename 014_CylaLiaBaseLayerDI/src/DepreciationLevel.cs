/*
 * Declares one entry of a DepreciationType's level collection. Level is read-only, while the
 * calculation base, number of years, percentage and amount can be set.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationLevel : IDisposable, IBaseSap	{			
	int Level {get;}
	DepreciationCalculationBaseEnum DepreciationCalculationBase {get;set;}
	int NumberOfYears {get;set;}
	double Percentage {get;set;}
	double amount {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
