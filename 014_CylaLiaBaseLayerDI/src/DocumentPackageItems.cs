/*
 * Declares package item lines, each with an item code, quantity, UoM entry, a read-only measure
 * unit and units of measurement. Lines are chosen through SetCurrentLine.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocumentPackageItems : IDisposable, IBaseSap	{			
	UserFields UserFields {get;}
	int Count {get;}
	string ItemCode {get;set;}
	double Quantity {get;set;}
	int UoMEntry {get;set;}
	string MeasureUnit {get;}
	double UnitsOfMeasurement {get;set;}
	void Add();
	void Delete();
	void SetCurrentLine( int LineNum);
}
}
