/*
 * MobileAddOnSettingService adds, reads, updates, deletes and lists MobileAddOnSetting records.
 * Add takes a full setting and returns a Params object, and Get and Delete take such a Params,
 * whose settable Code picks the record. GetMobileAddOnSettingList returns Params in a collection
 * that foreach can enumerate.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface MobileAddOnSetting: IDisposable, IBaseSap {
		string Code { get; set; }
		string Description { get; set; }
		string Url { get; set; }
		MobileAddonSettingTypeEnum Type { get; set; }
		string Provider { get; set; }
		ViewStyleTypeEnum ViewStyle { get; set; }
		LogonMethodEnum LogonMethod { get; set; }
		BoYesNoEnum Enable { get; set; }
		BoYesNoEnum B1MobileApp { get; set; }
		BoYesNoEnum B1SalesApp { get; set; }
		BoYesNoEnum B1ServiceApp { get; set; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface MobileAddOnSettingParams: IDisposable, IBaseSap {
		string Code { get; set; }
		/// <summary>
		/// Description has no setter here, so it only reports the stored value; Code is the member
		/// a caller sets to pick a setting.
		/// </summary>
		string Description { get; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface MobileAddOnSettingParamsCollection: IDisposable, IBaseSap {
		int Count { get; }
		System.Collections.IEnumerator GetEnumerator();

		MobileAddOnSettingParams Item(object vtIndex);
		MobileAddOnSettingParams Add();

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}

	[SAP]
	public interface MobileAddOnSettingService: IDisposable, IBaseSap {
		object GetDataInterface(MobileAddOnSettingServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		MobileAddOnSetting GetMobileAddOnSetting(MobileAddOnSettingParams pIMobileAddOnSettingParams);
		MobileAddOnSettingParams AddMobileAddOnSetting(MobileAddOnSetting pIMobileAddOnSetting);
		void UpdateMobileAddOnSetting(MobileAddOnSetting pIMobileAddOnSetting);
		void DeleteMobileAddOnSetting(MobileAddOnSettingParams pIMobileAddOnSettingParams);
		MobileAddOnSettingParamsCollection GetMobileAddOnSettingList();
	}

	/// <summary>
	/// Members get 0, 1 and 2 in declared order, so maossMobileAddOnSettingParams is 2 even though
	/// it names the single Params type.
	/// </summary>
	public enum MobileAddOnSettingServiceDataInterfaces {
		maossMobileAddOnSetting,
		maossMobileAddOnSettingParamsCollection,
		maossMobileAddOnSettingParams
	}

	/// <summary>
	/// The type name spells Addon with a lowercase o, unlike the interfaces; mastModule is 0 and
	/// mastHome is 1.
	/// </summary>
	public enum MobileAddonSettingTypeEnum {
		mastModule,
		mastHome,
	}
}
