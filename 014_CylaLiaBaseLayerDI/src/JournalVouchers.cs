/*
 * Declares a voucher that exposes one get-only JournalEntries object, an int-returning Add, and
 * XML load and save by file name.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface JournalVouchers : System.IDisposable, IBaseSap
	{
		JournalEntries JournalEntries {get;}
		int Add();
		void LoadFromXML(string FileName);
		void SaveToXMLHierarchy(string FileName);
    }

}
