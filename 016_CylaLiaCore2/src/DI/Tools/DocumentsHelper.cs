using System;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using CylaLia.Core2.Connection;

namespace CylaLia.Core2.DI.Tools
{
    /// <summary>
    /// Provides helper methods for retrieving default document series and series workaround logic.
    /// </summary>
    public class DocumentsHelper
    {
        /// <summary>
        /// Gets the default series for a document using the company object.
        /// </summary>
        /// <param name="company">The company object.</param>
        /// <param name="documentType">The document type.</param>
        /// <param name="nextDocumentNumber">The next document number (output).</param>
        /// <returns>The default series number.</returns>
        public static int GetDefaultSeriesForDocument(Company company, string documentType, out int nextDocumentNumber)
        {
            nextDocumentNumber = 0;
            CompanyService cs = null;
            SeriesService ss = null;
            Series serie = null;
            DocumentTypeParams dtp = null;
            try
            {
                cs = company.GetCompanyService();
                ss = cs.GetBusinessService(ServiceTypes.SeriesService) as SeriesService;
                // The series object obtained here is replaced by the GetDefaultSeries result a few
                // lines later, and only that later object is released in the finally block.
                serie = ss.GetDataInterface(SeriesServiceDataInterfaces.ssdiSeries) as Series;
                dtp = ss.GetDataInterface(SeriesServiceDataInterfaces.ssdiDocumentTypeParams) as DocumentTypeParams;
                dtp.Document = documentType;
                serie = ss.GetDefaultSeries(dtp);
                nextDocumentNumber = serie.NextNumber;
                return serie.Series;
            }
            catch (Exception)
            {
                // Workaround: get series from DB if SDK fails
                return GetSeriesFromWorkaround(company, documentType);
            }
            finally
            {
                // Releases every COM object this method may have obtained, on success and on
                // failure alike. Any that were never assigned are still null at this point.
                Memory.ReleaseComObject(cs);
                Memory.ReleaseComObject(ss);
                Memory.ReleaseComObject(dtp);
                Memory.ReleaseComObject(serie);
            }
        }

        /// <summary>
        /// Gets the default series for a document using a token and business place ID.
        /// </summary>
        /// <param name="token">The connection token.</param>
        /// <param name="documentType">The document type.</param>
        /// <param name="bplID">The business place ID.</param>
        /// <param name="nextDocumentNumber">The next document number (output).</param>
        /// <returns>The default series number.</returns>
        public static int GetDefaultSeriesForDocument(string token, string documentType, int bplID,
            out int nextDocumentNumber)
        {
            nextDocumentNumber = 0;
            CompanyService cs = null;
            SeriesService ss = null;
            Series serie = null;
            DocumentTypeParams dtp = null;
            try
            {
                // company volitile must not be disconnected - intentional
                cs = ConnectionHolder.GetCompany(token).GetCompanyService();
                ss = cs.GetBusinessService(ServiceTypes.SeriesService) as SeriesService;
                serie = ss.GetDataInterface(SeriesServiceDataInterfaces.ssdiSeries) as Series;
                dtp = ss.GetDataInterface(SeriesServiceDataInterfaces.ssdiDocumentTypeParams) as DocumentTypeParams;
                dtp.Document = documentType;
                serie = ss.GetDefaultSeries(dtp);
                nextDocumentNumber = serie.NextNumber;
                return serie.Series;
            }
            catch (Exception)
            {
                // Workaround: get series from DB if SDK fails
                return GetSeriesFromWorkaround(token, documentType, bplID);
            }
            finally
            {
                // The company taken from ConnectionHolder is shared and is neither released nor
                // disconnected here. Only the service objects this method obtained are released.
                Memory.ReleaseComObject(cs);
                Memory.ReleaseComObject(ss);
                Memory.ReleaseComObject(dtp);
                Memory.ReleaseComObject(serie);
            }
        }

        /// <summary>
        /// Overload for callers that hold only a Company: resolves the connection token for that
        /// company and hands off to the token-based lookup with its branch ID, which defaults to 0
        /// when omitted.
        /// </summary>
        private static int GetSeriesFromWorkaround(Company cmp, string docType, int BplId = 0)
        {
            try
            {
                return GetSeriesFromWorkaround(ConnectionHolder.GetTokenByCmpany(cmp), docType, BplId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Cached once per process and shared by all tokens: null means not yet checked, true or
        /// false is the result of the first check. Once false, the database lookup returns 0 for
        /// every later call without querying again.
        /// </summary>
        private static bool? HasSeriesBranchTable = null;

        /// <summary>
        /// Gets the series number from workaround logic using SQL queries.
        /// </summary>
        /// <param name="Token">The connection token.</param>
        /// <param name="docType">The document type.</param>
        /// <param name="BplId">The business place ID.</param>
        /// <returns>The series number.</returns>
        public static int GetSeriesFromWorkaround(string Token, string docType, int BplId = 0)
        {
            try
            {
                if (HasSeriesBranchTable != null)
                {
                    if (HasSeriesBranchTable == false)
                        return 0;
                }
                else
                {
                    // Checks whether the table registry lists CT_PF_OBSE. Any non-empty name
                    // counts as present; a null or empty result makes the database lookup
                    // unavailable.
                    if (!string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "OUTB", "TableName", "TableName", "CT_PF_OBSE")))
                        HasSeriesBranchTable = true;
                    else
                    {
                        HasSeriesBranchTable = false;
                        // Returns 0 as the series when the branch-series table is missing, so
                        // callers must treat 0 as "no series found".
                        return 0;
                    }
                }

                // The lookup is scoped to the user of the company connected under this token,
                // together with the given branch ID.
                var comp = ConnectionHolder.GetCompany(Token);
                var selectedUser = comp.UserName;
                int seriesNumber = Query.Queries.GetWorkaroundSeriesNumber(Token, docType, selectedUser, BplId);
                return seriesNumber;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
