/*
 * OccurrenceCodesService adds, updates, deletes, reads and lists OccurenceCode records. The record
 * types spell Occurence with one r, while the service and its enum spell Occurrence with two, so
 * names must be matched exactly. Add returns a Params carrying the read-only AbsEntry, and Get or
 * Delete take a Params to pick the record.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface OccurenceCode : IDisposable, IBaseSap {
		int AbsEntry { get; }

		string Code { get; set; }
		string Description { get; set; }
		string Note { get; set; }
		BoBoeStatus RequestedBoeStatus { get; set; }
		BoYesNoEnum IsMovement { get; set; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface OccurenceCodeParams : IDisposable, IBaseSap {
		int AbsEntry { get; set; }
		string Code { get; set; }

		string Description { get; }
		string Note { get; }
		BoBoeStatus RequestedBoeStatus { get; }
		/// <summary>
		/// IsMovement has a setter on the Params, unlike Description, Note and RequestedBoeStatus,
		/// so it is the third property here a caller can set, beside AbsEntry and Code.
		/// </summary>
		BoYesNoEnum IsMovement { get; set; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface OccurenceCodeParamsCollection : IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();
		OccurenceCodeParams Item(object vtIndex);
		OccurenceCodeParams Add();

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}

	[SAP]
	public interface OccurrenceCodesService : IDisposable, IBaseSap {
		object GetDataInterface(OccurrenceCodesServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		OccurenceCodeParams Add(OccurenceCode pIOccurenceCode);
		void Update(OccurenceCode pIOccurenceCode);

		void Delete(OccurenceCodeParams pIOccurenceCodeParams);
		OccurenceCode Get(OccurenceCodeParams pIOccurenceCodeParams);
		OccurenceCodeParamsCollection GetList();
	}

	/// <summary>
	/// Values are 0 to 2 in declared order.
	/// </summary>
	public enum OccurrenceCodesServiceDataInterfaces {
		ocsOccurenceCode,
		ocsOccurenceCodeParamsCollection,
		ocsOccurenceCodeParams
	}
}
