/*
 * Declares a line cursor of preferred vendor codes, each line with its own UserFields. Lines can
 * be selected, added and deleted.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface Items_PreferredVendors: System.IDisposable, IBaseSap
	{
		string BPCode
		{
			get;
			set;
		}
		int Count {get;}
		UserFields UserFields {get;}
		void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
	}
}
