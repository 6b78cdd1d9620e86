/*
 * MobileAppService reads and updates technician schedulings and settings, service app reports and
 * sales app settings, and returns the server's current date and time; it declares no add or delete
 * calls. Each Get except GetCurrentServerDateTime takes a params-typed argument that picks what to
 * read, and each Update takes back the type its Get returns.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface MobileAppService: IDisposable, IBaseSap {
		object GetDataInterface(MobileAppServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		TechnicianSchedulingsCollection
		GetTechnicianSchedulings(TechnicianSchedulingsParams pITechnicianSchedulingsParams);
		/// <summary>
		/// The argument and the result are both EmployeeFullNamesParamsCollection, so the caller
		/// fills a collection of the same type it gets back; GetDppChangeParams below takes and
		/// returns DppChangeParams the same way.
		/// </summary>
		EmployeeFullNamesParamsCollection
		GetEmployeeFullNames(EmployeeFullNamesParamsCollection pEmployeeFullNamesParamsCollection);
		TechnicianSettings GetTechnicianSettings(TechnicianSettingsParams pTechnicianSettingsParams);
		void UpdateTechnicianSettings(TechnicianSettings ppTechnicianSettings);
		TechnicianSettingsGroup GetTechnicianSettingsGroup(TechnicianSettingsGroupParams pTechnicianSettingsGroupParams);
		void UpdateTechnicianSettingsGroup(TechnicianSettingsGroup pTechnicianSettingsGroup);
		ServiceAppReport GetServiceAppReport(ServiceAppReportParams pServiceAppReportParams);
		void UpdateServiceAppReport(ServiceAppReport pServiceAppReport);
		ServiceAppReportContent GetServiceAppReportContent(ServiceAppReportParams pServiceAppReportParams);
		/// <summary>
		/// Unlike the other updates, this one needs the Params as well as the content, matching
		/// GetServiceAppReportContent, which also reads by ServiceAppReportParams.
		/// </summary>
		void UpdateServiceAppReportContent(
				ServiceAppReportParams pServiceAppReportParams,
				ServiceAppReportContent pServiceAppReportContent);
		DppChangeParams GetDppChangeParams(DppChangeParams pDppChangeParams);
		MobileServerDateTime GetCurrentServerDateTime();
		SalesAppSetting GetSalesAppSetting(SalesAppSettingParams pSalesAppSettingParams);
		void UpdateSalesAppSetting(SalesAppSetting pSalesAppSetting);
	}

	/// <summary>
	/// Thirteen members are numbered 0 to 12 in declared order, so
	/// masTechnicianSchedulingsCollection is 0 and masSalesAppSettingParams is 12.
	/// </summary>
	public enum MobileAppServiceDataInterfaces {
		masTechnicianSchedulingsCollection,
		masTechnicianSchedulingsParams,
		masTechnicianSchedulings,
		masEmployeeFullNamesParamsCollection,
		masTechnicianSettings,
		masTechnicianSettingsParams,
		masTechnicianSettingsGroup,
		masTechnicianSettingsGroupParams,
		masServiceAppReport,
		masServiceAppReportContent,
		masServiceAppReportParams,
		masSalesAppSetting,
		masSalesAppSettingParams
	}

	public enum MobileAppReportChoiceEnum {
		marSystemReport,
		marCustomizedReport
	}

	[SAP]
	public interface MobileServerDateTime: IDisposable, IBaseSap {
		/// <summary>
		/// Date and Time are both read-only DateTime values.
		/// </summary>
		DateTime Date  { get; }
		DateTime Time { get; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
