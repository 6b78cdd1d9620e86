/*
 * Declares the key form of a document type: only JournalEntryType is settable, with the same XML
 * file and string round-trip as the full record.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface JournalEntryDocumentTypeParams: System.IDisposable, IBaseSap
	{
		string JournalEntryType
		{
			get;
			set;
		}
		string DocTypeDescription {get;}
		string ShortName {get;}
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
