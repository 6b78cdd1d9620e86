/*
 * Finds the document series to use for a given document type and the connection's user, then
 * checks it before returning it. The procedure CT_WMS_DefaultSeries proposes a series for the
 * user, type and a yyyyMMdd date. A count query on NNM1 then checks that proposal. If the check
 * fails, DocumentsHelper.GetSeriesFromWorkaround is tried. If that also returns zero, the method
 * logs an error and throws.
 */
using CylaLia.Core.DI.Tools;
using NLog;
using System;
using CylaLia.Base.Extensions;


namespace CylaLia.Base.Tools
{
    public class DocumentSeriesTool
    {
        public static int DefaultSeriesForUer(CylaLia.Connection.WMSConnection connection, string documentType)
        {
            int series = 0;
            bool seriesSet = false;
            string date = "";
            // With PF installed the company date from ConnectionHolder is passed to the procedure;
            // otherwise the database server's date is used.
            if (connection.IsPFInstalled)
            {
                date = Core2.Connection.ConnectionHolder.GetCompanyDate(connection.Token).ToString("yyyyMMdd");
            }
            else
            {
                date = connection.GetDBDateTime().ToString("yyyyMMdd");
            }
            // Doubling single quotes keeps the type inside its SQL string literal, so a value like
            // A'B becomes A''B.
            string escapedDocumentType = documentType?.Replace("'", "''");
            string query = $@"
EXEC ""CT_WMS_DefaultSeries"" {connection.Company.UserSignature},'{escapedDocumentType}', '{date}' ";
            string queryHana = $@"
CALL ""CT_WMS_DefaultSeries""({connection.Company.UserSignature},'{escapedDocumentType}', '{date}') ";
            if (connection.IsHana)
            {
                series = connection.ExecuteScalar<int>(queryHana);
            }
            else
            {
                series = connection.ExecuteScalar<int>(query);
            }

            // A LastNum of 0 or NULL counts as unlimited, so a series with NextNumber 101 and
            // LastNum 100 is excluded. ObjectCode is only matched when CINF.DocNmMtd is not 'Y'.
            string validationQuery = $@"
SELECT
	CASE
		WHEN 
			(SELECT ""DocNmMtd"" FROM ""CINF"") = 'Y' 
		THEN  
		(
			SELECT 
				Count(""NextNumber"") 
			FROM 
				""NNM1"" WITH (NOLOCK) 
			WHERE 
    		    ""Series"" = {series}
    			AND (COALESCE(""LastNum"", 0) = 0 OR ""NextNumber"" <= ""LastNum"")
		)
		ELSE
		(
			SELECT 
				Count(""NextNumber"") 
			FROM 
				""NNM1"" WITH (NOLOCK) 
			WHERE 
    			""ObjectCode"" = '{escapedDocumentType}'
    			AND ""Series"" = {series}
    			AND (COALESCE(""LastNum"", 0) = 0 OR ""NextNumber"" <= ""LastNum"")
		)
END ""Count""";
            string validationQueryHana = $@"
SELECT
	CASE
		WHEN 
			(SELECT ""DocNmMtd"" FROM ""CINF"") = 'Y' 
		THEN  
		(
			SELECT 
				Count(""NextNumber"") 
			FROM 
				""NNM1"" 
			WHERE 
    		    ""Series"" = {series}
    			AND (COALESCE(""LastNum"", 0) = 0 OR ""NextNumber"" <= ""LastNum"")
		)
		ELSE
		(
			SELECT 
				Count(""NextNumber"") 
			FROM 
				""NNM1"" 
			WHERE 
    			""ObjectCode"" = '{escapedDocumentType}'
    			AND ""Series"" = {series}
    			AND (COALESCE(""LastNum"", 0) = 0 OR ""NextNumber"" <= ""LastNum"")
		)
END ""Count"" FROM DUMMY";

            // The proposal is accepted only when exactly one row matches; zero or several rows
            // both fall through to the fallback.
            if (connection.IsHana)
            {
                seriesSet = connection.ExecuteScalar<int>(validationQueryHana) == 1;
            }
            else
            {
                seriesSet = connection.ExecuteScalar<int>(validationQuery) == 1;
            }
            if (seriesSet)
                return series;

            // A result of 0 here means no series was found.
            series = DocumentsHelper.GetSeriesFromWorkaround(connection.Token, documentType, 0);
            if (series != 0)
                return series;

            // The untranslated message is logged, and the translated one is thrown to the caller.
            LogManager.GetLogger("CylaLia WMS Server").Error(
                $@"Can not set default series for document {documentType}. Check SAP setting DocumentSeries");
            throw new Exception(connection.Translator().Translate($@"Can not set default series for document {documentType}. Check SAP setting DocumentSeries"));
        }
    }
}
