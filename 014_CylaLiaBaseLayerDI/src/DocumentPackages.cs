/*
 * Declares package lines with a number, type, units and a read-only total weight. Each package
 * exposes its items through the read-only Items property.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocumentPackages : IDisposable, IBaseSap	{			
	UserFields UserFields {get;}
	int Count {get;}
	DocumentPackageItems Items {get;}
	int Number {get;set;}
	string Type {get;set;}
	double TotalWeight {get;}
	int Units {get;set;}
	void Add();
	void Delete();
	void SetCurrentLine( int LineNum);
}
}
