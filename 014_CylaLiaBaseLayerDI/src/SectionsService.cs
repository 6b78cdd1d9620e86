/*
 * Declares the service that adds, updates, deletes, fetches and lists sections. AddSection returns
 * a key object, and GetSection and DeleteSection take that key. UpdateSection takes the full
 * Section.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// Each value names the object kind that GetDataInterface builds; the result is typed object,
	/// so the caller must cast it.
	/// </summary>
	public enum SectionsServiceDataInterfaces
	{
		ssSection = 0x0,
		ssSectionsParams = 0x1,
		ssSectionParams = 0x2
	}

	[SAP]
	public interface SectionsService : IDisposable, IBaseSap
	{
		object GetDataInterface(SectionsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		SectionParams AddSection(Section pISection);
		void UpdateSection(Section pISection);
		void DeleteSection(SectionParams pISectionParams);
		Section GetSection(SectionParams pISectionParams);
		SectionsParams GetSectionList();
	}
}
