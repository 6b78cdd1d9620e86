/*
 * Works out which SAP Business One numbering series a document type should use, and the next
 * number that series would issue. Both GetDefaultSeriesForDocument overloads build a yyyyMMdd
 * posting date and ask the query layer for the user's default series and its next number. When
 * that number is not positive, they switch to GetSeriesFromWorkaround. The workaround checks once
 * whether the CT_PF_OBSE table is registered and returns 0 if it is not. The last two methods read
 * series straight from the DI API SeriesService COM object.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using SAPbobsCOM;

namespace CylaLia.Core.DI.Tools
{
    public class DocumentsHelper
    {
        /// <summary>
        /// Null until the first workaround call, then cached as static state for every token and
        /// company in the process.
        /// </summary>
        private static bool? HasSeriesBranchTable;

        public static int GetDefaultSeriesForDocument(Company company, string documentType, out int nextDocumentNumber, DateTime? specificDate = null)
        {
            var token = ConnectionHolder.GetTokenByCmpany(company);
            var PostingDate = string.Empty;
            // DateTime.MinValue and MaxValue count as no date, so they fall back to the company's
            // current date like a missing value.
            if (specificDate.HasValue && specificDate.Value != DateTime.MinValue && specificDate.Value != DateTime.MaxValue)
            {
                var date = specificDate.Value;
                PostingDate = date.ToString("yyyyMMdd");
            }
            else
            {
                var date = ConnectionHolder.GetCompanyDate(token);
                PostingDate = date.ToString("yyyyMMdd");
            }

            // Passes branch 0 here, while the token overload passes the caller's bplID.
            var series = Queries.Query.Queries.GetDefaultSeries(token, company.UserSignature, documentType, PostingDate, 0);
            nextDocumentNumber = Queries.Query.Queries.GetDefaultSeriesNextNumber(token, series, documentType);

            // Only the series is replaced. nextDocumentNumber keeps the non-positive value, and
            // the workaround may itself return 0.
            if (nextDocumentNumber <= 0)
            {
                series = GetSeriesFromWorkaround(token, documentType);
            }

            return series;
        }

        public static int GetDefaultSeriesForDocument(string token, string documentType, int bplID, out int nextDocumentNumber, DateTime? specificDate = null)
        {
            var PostingDate = string.Empty;
            if (specificDate.HasValue && specificDate.Value != DateTime.MinValue && specificDate.Value != DateTime.MaxValue)
            {
                var date = specificDate.Value;
                PostingDate = date.ToString("yyyyMMdd");
            }
            else
            {
                var date = ConnectionHolder.GetCompanyDate(token);
                PostingDate = date.ToString("yyyyMMdd");
            }

            // Reads the user signature from the company resolved by token, since this overload has
            // no Company argument.
            var series = Queries.Query.Queries.GetDefaultSeries(token, ConnectionHolder.GetCompany(token).UserSignature, documentType, PostingDate, bplID);
            nextDocumentNumber = Queries.Query.Queries.GetDefaultSeriesNextNumber(token, series, documentType);

            if (nextDocumentNumber <= 0)
            {
                series = GetSeriesFromWorkaround(token, documentType, bplID);
            }

            return series;
        }

        public static int GetDefaultSeriesForDocumentFromSapService(string token, string documentType, out int nextDocumentNumber)
        {
            CompanyService oCompSrv = null;
            SeriesService oSeriesService = null;
            DocumentTypeParams oDocParam = null;
            Series series = null;

            try
            {
                // The finally block releases these COM objects even when a call throws. Variables
                // never assigned are still null when released.
                oCompSrv = ConnectionHolder.GetCompany(token).GetCompanyService();
                oSeriesService = oCompSrv.GetBusinessService(ServiceTypes.SeriesService);
                oDocParam = oSeriesService.GetDataInterface(SeriesServiceDataInterfaces.ssdiDocumentTypeParams);
                oDocParam.Document = documentType;
                series = oSeriesService.GetDefaultSeries(oDocParam);
                // The out value is set before returning, because a throw before this point leaves
                // the method without a result.
                nextDocumentNumber = series.NextNumber;
                return series.Series;
            }
            finally
            {
                Memory.ReleaseComObject(series, oSeriesService, oCompSrv, oDocParam);
            }
        }

        public static int GetSeriesFromWorkaround(string Token, string docType, int BplId = 0)
        {
            // A non-empty TableName from OUTB matching CT_PF_OBSE marks the table as present. The
            // answer is queried only once.
            if (!HasSeriesBranchTable.HasValue) 
                 HasSeriesBranchTable = !string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "OUTB", "TableName", "TableName", "CT_PF_OBSE"));
            
            if (HasSeriesBranchTable == false) 
                return 0;

            // Passes the user name, not the user signature used by the default-series queries.
            var lastUser = ConnectionHolder.GetCompany(Token).UserName;
            return Queries.Query.Queries.GetWorkaroundSeriesNumber(Token, docType, lastUser, BplId);
        }

        public static Dictionary<string, string> GetDocumentSeries(string token, string docType)
        {
            var form2name = new Dictionary<string, string>();
            var oCmpSrv = ConnectionHolder.GetCompany(token).GetCompanyService();
            SeriesService seriesService = oCmpSrv.GetBusinessService(ServiceTypes.SeriesService);
            DocumentTypeParams oDocParam = seriesService.GetDataInterface(SeriesServiceDataInterfaces.ssdiDocumentTypeParams);
            oDocParam.Document = docType;
            // Each series becomes one entry: its number as a string mapped to its name. Add throws
            // if two series share a number.
            var docSeries = seriesService.GetDocumentSeries(oDocParam);
            foreach (Series series in docSeries)
            {
                form2name.Add(series.Series.ToString(), series.Name);
            }
            return form2name;
        }
    }
}
