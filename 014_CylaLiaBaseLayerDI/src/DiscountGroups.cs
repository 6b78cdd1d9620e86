/*
 * Declares a line set with no indexer or enumerator. Lines are chosen by number through
 * SetCurrentLine, and the properties take no index.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DiscountGroups : IDisposable, IBaseSap	{			
	int Count {get;}
	string ObjectEntry {get;set;}
	double DiscountPercentage {get;set;}
	string BPCode {get;}
	DiscountGroupBaseObjectEnum BaseObjectType {get;}
	void Add();
	void Delete();
	void SetCurrentLine( int LineNum);
}
}
