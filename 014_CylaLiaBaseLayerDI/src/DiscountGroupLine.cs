/*
 * Declares one discount group line. ObjectType and ObjectCode select its target, and it holds a
 * discount plus paid, free and maximum free quantities. AbsEntry and DiscountType are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DiscountGroupLine : IDisposable, IBaseSap	{			
	int AbsEntry {get;}
	DiscountGroupBaseObjectEnum ObjectType {get;set;}
	string ObjectCode {get;set;}
	DiscountGroupDiscountTypeEnum DiscountType {get;}
	double Discount {get;set;}
	double PaidQuantity {get;set;}
	double FreeQuantity {get;set;}
	double MaximumFreeQuantity {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
