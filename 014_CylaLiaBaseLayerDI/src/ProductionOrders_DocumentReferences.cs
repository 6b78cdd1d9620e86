/*
 * Declares a disposable production-order reference-line contract with identity getters, settable
 * reference fields, and Add, Delete and SetCurrentLine.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	using PostSharp.Patterns.Contracts;
	using PostSharp.Patterns.Diagnostics;


	[SAP]
	public interface ProductionOrders_DocumentReferences : System.IDisposable, IBaseSap
	{
		/// <summary>
		/// Count has only a getter, so callers cannot assign the line count through this interface.
		/// </summary>
		int Count {
			get;
		}
		int DocEntry {
			get;
		}
		int LineNumber {
			get;
		}
		int ReferencedDocEntry {
			get;
			set;
		}
		int ReferencedDocNumber {
			get;
		}
		string ExternalReferencedDocNumber {
			get;
			set;
		}
		CylaLia.BaseLayer.DI.ReferencedObjectTypeEnum ReferencedObjectType {
			get;
			set;
		}
		DateTime IssueDate {
			get;
			set;
		}
		string Remark {
			get;
			set;
		}
		void Add();
		void Delete();
		void SetCurrentLine(int LineNum);
	}
}
