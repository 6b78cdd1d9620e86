/*
 * Declares one discount line. Its code and line id are read-only, while the day count, discount,
 * day and month can be set.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DiscountLine : IDisposable, IBaseSap	{			
	string DiscountCode {get;}
	int LineId {get;}
	int NumOfDays {get;set;}
	double Discount {get;set;}
	int Day {get;set;}
	int Month {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
