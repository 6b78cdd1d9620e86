/*
 * Declares line data that has only getters. SetCurrentLine, which takes a line number, is its
 * single method, so nothing here can be written.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocsInWTGroups : IDisposable, IBaseSap	{			
	int Count {get;}
	int DocEntry {get;}
	string DocObjType {get;}
	double VatAmount {get;}
	double DocTotal {get;}
	double BaseAmount {get;}
	double AccumulatedAmount {get;}
	double PerceptAmount {get;}
	double Percent {get;}
	void SetCurrentLine( int LineNum);
}
}
