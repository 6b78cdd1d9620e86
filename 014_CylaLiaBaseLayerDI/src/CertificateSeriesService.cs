/*
 * Handles certificate series in two shapes: CertificateSeries holds a series with its SeriesLines,
 * and CertificateSeriesParams, keyed by AbsEntry, identifies one; AddCertificateSeries returns
 * such params, which GetCertificateSeries and DeleteCertificateSeries then accept.
 */
#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    public enum CertificateSeriesServiceDataInterfaces
    {
        cssCertificateSeries,
        cssCertificateSeriesParamsCollection,
        cssCertificateSeriesParams
    }

    [SAP]
    public interface CertificateSeriesService : IDisposable, IBaseSap
    {
        object GetDataInterface(CertificateSeriesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CertificateSeriesParams AddCertificateSeries(CertificateSeries pICertificateSeries);
        void UpdateCertificateSeries(CertificateSeries pICertificateSeries);
        void DeleteCertificateSeries(CertificateSeriesParams pICertificateSeriesParams);
        CertificateSeries GetCertificateSeries(CertificateSeriesParams pICertificateSeriesParams);
        /// <summary>
        /// Returns a collection of params, not full CertificateSeries objects.
        /// </summary>
        CertificateSeriesParamsCollection GetCertificateSeriesList();
    }
}
