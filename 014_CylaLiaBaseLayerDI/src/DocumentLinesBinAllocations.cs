/*
 * Declares bin allocation lines, each with a bin entry, quantity, negative-quantity flag and two
 * base line numbers. Lines are chosen through SetCurrentLine and added with Add.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocumentLinesBinAllocations : IDisposable, IBaseSap	{			
	int Count {get;}
	int BinAbsEntry {get;set;}
	double Quantity {get;set;}
	BoYesNoEnum AllowNegativeQuantity {get;set;}
	int SerialAndBatchNumbersBaseLine {get;set;}
	int BaseLineNumber {get;set;}
	void SetCurrentLine( int LineNum);
	void Add();
}
}
