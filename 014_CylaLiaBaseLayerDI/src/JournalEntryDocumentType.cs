/*
 * Declares a journal entry document type with settable type, description and short name. It can be
 * saved to and loaded from XML as a file or a string.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface JournalEntryDocumentType: System.IDisposable, IBaseSap
	{
		string JournalEntryType
		{
			get;
			set;
		}
		string DocTypeDescription
		{
			get;
			set;
		}
		string ShortName
		{
			get;
			set;
		}
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
