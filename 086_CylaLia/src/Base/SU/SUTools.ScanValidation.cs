/*
 * Fills a query-parameter bag with SQL text fragments for a storage-unit scan: an optional NOT IN
 * filter on unit codes, ORDER BY and GROUP BY clauses picked by the FIFO mode, and a flag for
 * selecting the first item.
 */
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;
using System;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        public static void AddSuScanValidationQueryParamaters(BusinessItem value, SUFIFOTypeEnum orderby, string suCodes = "")
        {
            // When codes are null or empty, ExcludeSUCodes is not set at all.
            if (!string.IsNullOrEmpty(suCodes))

            {
                var suCodesArray = suCodes.Split(',');

                string QueryExcludeSuCodes = " AND T0.\"U_Code\" NOT IN(";
                for (var i = 0; i < suCodesArray.Length; i++)
                {
                    // Doubling quotes keeps each code inside its N'...' literal; "A,B" gives NOT
                    // IN(N'A', N'B'). Spaces after commas are kept.
                    QueryExcludeSuCodes += String.Format("N'{0}'", suCodesArray[i].Replace("'", "''"));
                    if (i < suCodesArray.Length - 1)
                    {
                        QueryExcludeSuCodes += ", ";
                    }
                }
                QueryExcludeSuCodes += ") ";
                value["ExcludeSUCodes"] = QueryExcludeSuCodes;
            }

            /* ------ ORDER BY BLOCK -------------- */
            string OrderByQuery = "ORDER BY T10.\"InDate\", T10.\"Code\"";
            string GroupByQuery = "GROUP BY T10.\"InDate\", T10.\"Code\"";
            // Every other mode falls back to InDate. Grouping always uses the same columns as
            // ordering.
            if (orderby == SUFIFOTypeEnum.SUCreateDate)
            {
                OrderByQuery = "ORDER BY T10.\"CreateDate\", T10.\"Code\"";
                GroupByQuery = "GROUP BY T10.\"CreateDate\", T10.\"Code\"";
            }
            value["OrderByQuery"] = OrderByQuery;
            value["GroupByQuery"] = GroupByQuery;
            // "Y" only when ItemCode is null or empty, otherwise an empty string.
            value["SelectFirstItem"] = (string.IsNullOrEmpty(value.GetValue<string>("ItemCode")) ? "Y" : "");
        }
        public SUTools()
        {
        }
    }
}
