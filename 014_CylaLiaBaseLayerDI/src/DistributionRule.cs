/*
 * Declares a distribution rule. It has a factor code and description, a total factor, a dimension
 * number, active and fixed-amount flags, and a Direct string. Its lines are reached read-only
 * through DistributionRuleLines, and its user fields through UserFields.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DistributionRule : IDisposable, IBaseSap	{			
	string FactorCode {get;set;}
	string FactorDescription {get;set;}
	double TotalFactor {get;set;}
	string Direct {get;set;}
	int InWhichDimension {get;set;}
	DistributionRuleLines DistributionRuleLines {get;}
	BoYesNoEnum Active {get;set;}
	Fields UserFields {get;}
	BoYesNoEnum IsFixedAmount {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
