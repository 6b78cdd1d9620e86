/*
 * NFModelsService uses short method names, Add, Update, Delete, Get and GetList, for NFModel
 * records. The record's AbsEntry is read-only, so the key comes back in the NFModelParams that Add
 * returns. Setting AbsEntry on a Params picks a record for Get or Delete, and GetList returns an
 * NFModelsParams collection.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NFModel: IDisposable, IBaseSap {
		string AbsEntry { get; }

		string NFMName { get; set; }
		string NFMDescription { get; set; }
		string NFMCode { get; set; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NFModelParams: IDisposable, IBaseSap {
		/// <summary>
		/// AbsEntry is a string here, while the AbsEntry keys on the NCM code, assessee and
		/// occurrence code records are int, so callers pass it as text.
		/// </summary>
		string AbsEntry { get; set; }
		string NFMName { get; }
		string NFMDescription { get; }
		string NFMCode { get; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NFModelsParams: IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();
		NFModelParams Item(object vtIndex);
		NFModelParams Add();

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}

	[SAP]
	public interface NFModelsService: IDisposable, IBaseSap {
		object GetDataInterface(NFModelsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		NFModelParams Add(NFModel pINFModel);
		void Update(NFModel pINFModel);
		void Delete(NFModelParams pINFModelParams);
		NFModel Get(NFModelParams pINFModelParams);
		NFModelsParams GetList();
	}

	public enum NFModelsServiceDataInterfaces {
		nfmsNFModel,
		nfmsNFModelsParams,
		nfmsNFModelParams
	}
}
