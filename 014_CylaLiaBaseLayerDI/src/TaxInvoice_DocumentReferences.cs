/*
 * Declares a disposable tax-invoice reference-line contract with a read-only Count, a settable
 * CardCode, and Add and SetCurrentLine. Unlike the document and production-order reference
 * interfaces, it declares no Delete.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	using PostSharp.Patterns.Contracts;
	using PostSharp.Patterns.Diagnostics;


	[SAP]
	public interface TaxInvoice_DocumentReferences : System.IDisposable, IBaseSap
	{
		int Count {
			get; }
		int DocEntry {
			
			get; }
		int LineNumber {
			get;
		}
		int ReferencedDocEntry {
			get;
			set;
		}
		int ReferencedDocNumber {
			
			get; }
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
		string CardCode {
			get;
			set;
		}
		void Add();
		void SetCurrentLine(int LineNum);
	}
}
