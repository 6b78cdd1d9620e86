/*
 * Declares one determination criterion. DmcId and the criterion text are read-only, while IsActive
 * and Priority can be set.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DeterminationCriteria : IDisposable, IBaseSap	{			
	int DmcId {get;}
	string DeterminationCriteria {get;}
	BoYesNoEnum IsActive {get;set;}
	int Priority {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
