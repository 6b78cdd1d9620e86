/*
 * NCMCodesSetupService adds, updates, deletes, reads and lists NCMCodeSetup records. AbsEntry has
 * no setter on the record, so after AddNCMCodeSetup the key comes back in the returned Params.
 * Setting AbsEntry on a Params and passing it to GetNCMCodeSetup or DeleteNCMCodeSetup picks a
 * record, and GetNCMCodeSetupList returns Params in an enumerable collection.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NCMCodeSetup: IDisposable, IBaseSap {
		int AbsEntry { get; }
		string NCMCode { get; set; }
		string Description { get; set; }
		string GroupCode { get; set; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NCMCodeSetupParams: IDisposable, IBaseSap {
		int AbsEntry { get; set; }
		/// <summary>
		/// NCMCode and Description are read-only on the Params, so they report values and cannot be
		/// used to pick a record.
		/// </summary>
		string NCMCode { get; }
		string Description { get; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NCMCodeSetupParamsCollection: IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();
		NCMCodeSetupParams Item(object vtIndex);
		NCMCodeSetupParams Add();

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}

	[SAP]
	public interface NCMCodesSetupService: IDisposable, IBaseSap {
		object GetDataInterface(NCMCodesSetupServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		NCMCodeSetupParams AddNCMCodeSetup(NCMCodeSetup pINCMCodeSetup);
		void UpdateNCMCodeSetup(NCMCodeSetup pINCMCodeSetup);
		void DeleteNCMCodeSetup(NCMCodeSetupParams pINCMCodeSetupParams);
		NCMCodeSetup GetNCMCodeSetup(NCMCodeSetupParams pINCMCodeSetupParams);
		NCMCodeSetupParamsCollection GetNCMCodeSetupList();
	}

	/// <summary>
	/// Values run from 0 to 2 in declared order.
	/// </summary>
	public enum NCMCodesSetupServiceDataInterfaces {
		ncmcssNCMCodeSetup,
		ncmcssNCMCodeSetupParamsCollection,
		ncmcssNCMCodeSetupParams
	}
}
