/*
 * Declares the enumerable, object-indexed list of DepreciationLevel entries. Add returns a new
 * level, and the list offers XML export only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationLevelCollection : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DepreciationLevel Item(object vtIndex);
	DepreciationLevel Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
