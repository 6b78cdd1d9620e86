/*
 * Looks up the default numbering series for a document type on the connection's company and
 * returns it. A lookup failure is logged, then rethrown with a translated message that keeps the
 * original exception as its inner exception.
 */
using System;
using CylaLia.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.Tools.Translations;
using NLog;

namespace CylaLia.WebAPI.Tools
{
    public class DocumentSeriesTool
    {
        public static int DefaultSeriesForUer(WMSConnection connection, string documentType)
        {
            int defaultBranch = 0;
            int defaultSeries = 0;
            try
            {
                defaultSeries = CylaLia.Core2.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(connection.Company, documentType, out defaultBranch);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("CylaLia WMS Server").Error(ex, ex.Message);
                // Wrapping keeps the original error and stack trace reachable through
                // InnerException, while callers see the translated text.
                throw new Exception(CylaLia.Base.Extensions.ConnectionExtensions.Translator(connection).Translate("Can not set default series for document. Check SAP setting DocumentSeries"), ex);
            }
            return defaultSeries;
        }
    }
}
