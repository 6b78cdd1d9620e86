/*
 * Declares the document type service and the enum that chooses which data object GetDataInterface
 * creates. Add takes a full record and returns its params form, while Get and Delete take params.
 * Update takes the full record, and GetList returns the params collection.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


	/// <summary>
	/// The members have no explicit values, so they are 0, 1 and 2 in declaration order, and
	/// reordering them changes those numbers.
	/// </summary>
	public enum JournalEntryDocumentTypeServiceDataInterfaces : int
	{
		jedtsJournalEntryDocumentType,
		jedtsJournalEntryDocumentTypeParamsCollection,
		jedtsJournalEntryDocumentTypeParams
	};

    [SAP()]
	public interface JournalEntryDocumentTypeService: System.IDisposable, IBaseSap
	{
		/// <summary>
		/// Returns object, so the caller casts the result to the type that matches the enum value
		/// passed in.
		/// </summary>
		object GetDataInterface(JournalEntryDocumentTypeServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		JournalEntryDocumentTypeParams Add(JournalEntryDocumentType pIJournalEntryDocumentType);
		void Update(JournalEntryDocumentType pIJournalEntryDocumentType);
		void Delete(JournalEntryDocumentTypeParams pIJournalEntryDocumentTypeParams);
		JournalEntryDocumentType Get(JournalEntryDocumentTypeParams pIJournalEntryDocumentTypeParams);
		JournalEntryDocumentTypeParamsCollection GetList();
	}
}
