/*
 * Declares a disposable contract for one document reference line. It pairs read-only identity
 * members with settable reference, fiscal and link fields, and offers Add, Delete and
 * SetCurrentLine on its lines.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	using PostSharp.Patterns.Contracts;
	using PostSharp.Patterns.Diagnostics;


	[SAP]
	public interface Document_DocumentReferences : System.IDisposable, IBaseSap
	{
		/// <summary>
		/// DocEntry, LineNumber and ReferencedDocNumber have only getters, so callers can read them
		/// but cannot assign them through this interface.
		/// </summary>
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
		string AccessKey {
			get;
			set;
		}
		DateTime IssueDate {
			get;
			set;
		}
		string IssuerCNPJ {
			get;
			set;
		}
		string IssuerCode {
			get;
			set;
		}
		string FiscalDocumentModel {
			get;
			set;
		}
		string FiscalDocumentSeries {
			get;
			set;
		}
		int FiscalDocumentNumber {
			get;
			set;
		}
		string ReferencedAccessKey {
			get;
			set;
		}
		double ReferencedAmount {
			get;
			set;
		}
		string FiscalDocumentSubseries {
			get;
			set;
		}
		string Remark {
			get;
			set;
		}
		CylaLia.BaseLayer.DI.LinkReferenceTypeEnum LinkReferenceType {
			get;
			set;
		}
		void Add();
		void Delete();
		void SetCurrentLine(int LineNum);
	}
}
