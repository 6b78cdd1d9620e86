/*
 * Declares a cursor-style list of activity code rows with SetCurrentLine, Add and Delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallActivities : IDisposable, IBaseSap
	{
		UserFields UserFields { get; }
		int Count { get; }
		int LineNum { get; }
		int ActivityCode { get; set; }
		void SetCurrentLine(int LineNum);
		void Add();
		void Delete();
	}
}
