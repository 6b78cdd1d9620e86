/*
 * Tax report filter service contract. AddTaxReportFilter returns a TaxReportFilterParams that
 * GetTaxReportFilter and DeleteTaxReportFilter take, and UpdateTaxReportFilter takes the full
 * filter.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReportFilterService : IDisposable, IBaseSap
    {
        #region Properties
        #endregion

        #region Methods
        object GetDataInterface(ReportFilterServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        TaxReportFilter GetTaxReportFilter(TaxReportFilterParams pITaxReportFilterParams);
        void UpdateTaxReportFilter(TaxReportFilter pITaxReportFilter);
        TaxReportFilterParams AddTaxReportFilter(TaxReportFilter pITaxReportFilter);
        /// <summary>
        /// Unlike ProjectsService.GetProjectList, the list call takes a params argument, and it
        /// returns the plural TaxReportFiltersParams type.
        /// </summary>
        TaxReportFiltersParams GetTaxReportFilterList(TaxReportFilterParams pITaxReportFilterParams);

        void DeleteTaxReportFilter(TaxReportFilterParams pITaxReportFilterParams);
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// Selects which of the three filter types GetDataInterface returns; the caller casts the
    /// object to match.
    /// </summary>
    public enum ReportFilterServiceDataInterfaces : int
    {
        rfsdiTaxReportFilter = 0,
        rfsdiTaxReportFilterParams = 1,
        rfsdiTaxReportFiltersParams = 2,
    }
    #endregion

}
