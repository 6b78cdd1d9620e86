/*
 * NatureOfAssesseesService adds, updates, deletes, reads and lists NatureOfAssessee records, each
 * with a code, description and AssesseeType. The record's AbsEntry is read-only, so
 * AddNatureOfAssessee returns a Params that carries it. Setting AbsEntry on a Params picks a
 * record for GetNatureOfAssessee or DeleteNatureOfAssessee, and GetNatureOfAssesseeList returns an
 * enumerable NatureOfAssesseesParams collection.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NatureOfAssessee: IDisposable, IBaseSap {
		int AbsEntry { get; }

		string Code { get; set; }
		string Description { get; set; }
		AssesseeTypeEnum AssesseeType { get; set; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NatureOfAssesseeParams: IDisposable, IBaseSap {
		int AbsEntry { get; set; }

		/// <summary>
		/// Code and Description are read-only, and AssesseeType is not on the Params at all, so
		/// AbsEntry is the only settable property.
		/// </summary>
		string Code { get; }
		string Description { get; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NatureOfAssesseesParams: IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();
		NatureOfAssesseeParams Item(object vtIndex);
		NatureOfAssesseeParams Add();

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}

	[SAP]
	public interface NatureOfAssesseesService: IDisposable, IBaseSap {
		object GetDataInterface(NatureOfAssesseesServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		NatureOfAssesseeParams AddNatureOfAssessee(NatureOfAssessee pINatureOfAssessee);
		void UpdateNatureOfAssessee(NatureOfAssessee pINatureOfAssessee);
		void DeleteNatureOfAssessee(NatureOfAssesseeParams pINatureOfAssesseeParams);
		NatureOfAssessee GetNatureOfAssessee(NatureOfAssesseeParams pINatureOfAssesseeParams);
		NatureOfAssesseesParams GetNatureOfAssesseeList();
	}

	/// <summary>
	/// Members are 0 to 2 in declared order, so the collection value is 1 and the single Params
	/// value is 2.
	/// </summary>
	public enum NatureOfAssesseesServiceDataInterfaces {
		noasNatureOfAssessee,
		noasNatureOfAssesseesParams,
		noasNatureOfAssesseeParams
	}
}
