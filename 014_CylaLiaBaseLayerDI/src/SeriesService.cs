/*
 * Declares the service for numbering series. Series are added, fetched, updated and removed
 * through SeriesParams keys. DocumentSeriesParams attaches a series to a document or detaches it,
 * and sets the default for all users or the current user. The service also reads and changes a
 * document's menu name and manages electronic series with their own keys and default.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// Each value names the data object kind GetDataInterface builds; the returned object must be
	/// cast by the caller.
	/// </summary>
	public enum SeriesServiceDataInterfaces
	{
		ssdiSeries = 0x0,
		ssdiSeriesCollection = 0x1,
		ssdiSeriesParams = 0x2,
		ssdiDocumentSeriesParams = 0x3,
		ssdiDocumentSeriesUserParams = 0x4,
		ssdiDocumentTypeParams = 0x5,
		ssdiDocumentChangeMenuName = 0x6,
		ssdiElectronicSeries = 0x7,
		ssdiElectronicSeriesCollection = 0x8,
		ssdiElectronicSeriesParams = 0x9,
		ssdiDefaultElectronicSeriesParams = 0xA
	}

	[SAP]
	public interface SeriesService : IDisposable, IBaseSap
	{
		object GetDataInterface(SeriesServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		SeriesParams AddSeries(Series pISeries);
		void RemoveSeries(SeriesParams pISeriesParam);
		void AttachSeriesToDocument(DocumentSeriesParams pIDocumentSeriesParams);
		void UnattachSeriesFromDocument(DocumentSeriesParams pIDocumentSeriesParams);
		void SetDefaultSeriesForAllUsers(DocumentSeriesParams pIDocumentSeriesParams);
		void SetDefaultSeriesForCurrentUser(DocumentSeriesParams pIDocumentSeriesParams);
		/// <summary>
		/// For this setter the user is carried in DocumentSeriesUserParams, while the two setters
		/// above take DocumentSeriesParams.
		/// </summary>
		void SetDefaultSeriesForUser(DocumentSeriesUserParams pIDocumentSeriesUserParams);
		void UpdateSeries(Series pISeries);
		/// <summary>
		/// Both lookups by document type take DocumentTypeParams: this returns one Series, and
		/// GetDocumentSeries returns a SeriesCollection.
		/// </summary>
		Series GetDefaultSeries(DocumentTypeParams pIDocumentTypeParams);
		SeriesCollection GetDocumentSeries(DocumentTypeParams pIDocumentTypeParams);
		Series GetSeries(SeriesParams pSeriesParams);
		DocumentChangeMenuName GetDocumentChangedMenuName(DocumentTypeParams pIDocumentTypeParams);
		void ChangeDocumentMenuName(DocumentChangeMenuName pIDocumentChangeMenuName);
		ElectronicSeries GetElectronicSeries(ElectronicSeriesParams pElectronicSeriesParams);
		ElectronicSeriesParams AddElectronicSeries(ElectronicSeries pIElectronicSeries);
		void RemoveElectronicSeries(ElectronicSeriesParams pIElectronicSeriesParam);
		void UpdateElectronicSeries(ElectronicSeries pIElectronicSeries);
		/// <summary>
		/// Takes a regular series key and returns an electronic series key, which links the two
		/// kinds of series.
		/// </summary>
		ElectronicSeriesParams GetDefaultElectronicSeries(SeriesParams pISeriesParams);
		void SetDefaultElectronicSeries(DefaultElectronicSeriesParams pIDefaultElectronicSeriesParams);
	}
}
