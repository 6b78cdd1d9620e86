/*
 * Declares a line cursor of project assignments, each with a validity range and a get-only
 * LineNumber. Lines can be selected, added and deleted.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface ItemsProjects: System.IDisposable, IBaseSap
	{
		int LineNumber {get;}
		DateTime ValidFrom
		{
			get;
			set;
		}
		DateTime ValidTo
		{
			get;
			set;
		}
		string Project
		{
			get;
			set;
		}
		int Count {get;}
		void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
	}
}
