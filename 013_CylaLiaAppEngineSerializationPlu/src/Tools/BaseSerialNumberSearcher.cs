/*
 * Looks up serial-number master data codes by building SQL text over a table named by a subclass
 * and running it through QueryManager with the caller's token. The public GetSerialNumberCode is
 * the entry point. When the GS1 data holds key "21", it first counts matches with the shared
 * filter and returns either no code or the single code. Otherwise it runs the full search.
 * PreparingCommonSearchQuery supplies the shared SELECT and conditions, each ending in "AND " for
 * callers to trim. The full search adds per-template attribute conditions from active templates
 * and optional paging before reading every returned code.
 */
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using SerializationMasterData = CylaLia.Serialization.Objects.SerializationMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Tools
{
    /// <summary>
    /// Subclasses must set baseSerialNumberMasterDataTable before searching, because both base
    /// queries put it inside the quoted FROM name.
    /// </summary>
    public abstract class BaseSerialNumberSearcher
    {
        /// <summary>
        /// These GS1 keys are turned into fixed column filters by PreparingCommonSearchQuery, so
        /// GetListAttributeFieldsToCompare keeps them out of template attribute matching.
        /// </summary>
        private List<string> gs1PrefixSkipSearching = new List<string>()
        {
            "21",
            "10",
            "92"
        };
        protected string baseSerialNumberMasterDataTable { get; set; }

        /// <summary>
        /// Decides the search path: only data with key "21" gets the count-first shortcut.
        /// </summary>
        private bool GS1ContainsSerialNumber(Dictionary<string, string> gs1Data) => gs1Data != null && gs1Data.ContainsKey("21");

        /// <summary>
        /// Runs the shared filter as a COUNT. Cutting the last four characters drops the trailing
        /// "AND ", which works because this is only reached with key "21" present, so the WHERE
        /// clause holds at least the U_SN condition. cardCode and docEntry are not passed, so the
        /// count ignores them.
        /// </summary>
        private int CheckCountSerialNumber(string token, Dictionary<string, string> gs1Data, string itemCode, string revision, int options)
        {
            var Query = PreparingCommonSearchQuery(gs1Data, "COUNT(T0.\"Code\")", "Count", itemCode, revision, options);
            Query = Query.Substring(0, Query.Length - 4);
            QueryManager QM = new QueryManager();
            QM.CommandText = Query;
            int result = 0;
            using (var Rs = QM.Execute(token))
            {
                // With no row the count stays 0, which the public method treats as no match.
                if (Rs.RecordCount > 0)
                    result = Rs.Fields.Item("Count").Value;
            }

            return result;
        }

        /// <summary>
        /// Uses the same filter as the count and returns the Code of the first row, or an empty
        /// string when there is none. It is only called when the count was exactly one.
        /// </summary>
        private string GetSerialNumberCode(string token, Dictionary<string, string> gs1Data, string itemCode, string revision, int options)
        {
            var Query = PreparingCommonSearchQuery(gs1Data, "T0.\"Code\"", "Code", itemCode, revision, options);
            Query = Query.Substring(0, Query.Length - 4);
            QueryManager QM = new QueryManager();
            QM.CommandText = Query;
            string result = "";
            using (var Rs = QM.Execute(token))
            {
                if (Rs.RecordCount > 0)
                    result = Rs.Fields.Item("Code").Value;
            }

            return result;
        }

        /// <summary>
        /// Returns the base SELECT ending in "WHERE ", followed by conditions that each end in "AND
        /// ". Callers must remove the last "AND " or, when no condition was added, the bare WHERE.
        /// Values go through Parameters.ParseParameter, while column names are fixed text. A
        /// non-empty cardCode switches the base to the OPDN join.
        /// </summary>
        private string PreparingCommonSearchQuery(Dictionary<string, string> gs1Data, string resultField, string resultName, string itemCode, string revision, int options, string cardCode = "", int docEntry = 0)
        {
            var Query = "";

            var WhereClause = "";

            if (!string.IsNullOrEmpty(cardCode))
            {
                Query = PreparingBaseQueryForReturns(resultField, resultName, true);
            }
            else
            {
                Query = PreparingCommonBaseQuery(resultField, resultName);
            }

            if (!string.IsNullOrEmpty(itemCode))
            {
                WhereClause = WhereClause + $"T0.\"U_ItemCode\" = {Parameters.ParseParameter(itemCode)} AND ";
            }

            if (!string.IsNullOrEmpty(revision))
            {
                WhereClause = WhereClause + $"T0.\"U_Revision\" = {Parameters.ParseParameter(revision)} AND ";
            }

            // Flags are combined with AND, so SU together with WithOutSU matches nothing.
            if(options != (int)SerializationMasterData.SearchOption.All)
            {
                // The option conditions are wrapped in one pair of parentheses. For example, SU
                // with OnlyDelivered gives "(T0."U_SUCode" <> '' AND (T0."U_LStatus" = 5 OR
                // T0."U_LStatus" = 6) ) AND " after the trim below removes the inner trailing "AND
                // ".
                WhereClause += "(";
                var OpTions = (SerializationMasterData.SearchOption)options;
                if (OpTions.HasFlag(SerializationMasterData.SearchOption.SU))
                {
                    WhereClause += "T0.\"U_SUCode\" <> '' AND ";
                }
                if (OpTions.HasFlag(SerializationMasterData.SearchOption.WithOutSU))
                {
                    WhereClause += "T0.\"U_SUCode\" = '' AND ";
                }
                if (OpTions.HasFlag(SerializationMasterData.SearchOption.OnlyDelivered))
                {
                    WhereClause += @"(T0.""U_LStatus"" = 5 OR T0.""U_LStatus"" = 6) AND ";
                }
                // Return replaces the base query with the delivery join even when a cardCode
                // selected the goods receipt join, so T2 then refers to deliveries.
                if (OpTions.HasFlag(SerializationMasterData.SearchOption.Return))
                {
                    Query = PreparingBaseQueryForReturns(resultField, resultName, false);
                    WhereClause += "T0.\"U_LStatus\" = 2 AND ";
                }

                WhereClause = WhereClause.Substring(0, WhereClause.Length - 4);
                WhereClause += ") AND ";
            }

            // Keys "21" and "10" map to U_SN and U_DistNumber. Key "92" matches either the
            // warehouse or the bin column. Any other key is matched only through template
            // attributes in PreparingSerialCodes.
            if (gs1Data != null)
            {
                if (gs1Data.ContainsKey("21"))
                {
                    WhereClause = WhereClause + $"T0.\"U_SN\" = {Parameters.ParseParameter(gs1Data["21"])} AND ";
                }
                if (gs1Data.ContainsKey("10"))
                {
                    WhereClause = WhereClause + $"T0.\"U_DistNumber\" = {Parameters.ParseParameter(gs1Data["10"])} AND ";
                }
                if (gs1Data.ContainsKey("92"))
                {
                    WhereClause = WhereClause + $"(T0.\"U_WhsCode\" = {Parameters.ParseParameter(gs1Data["92"])} OR T0.\"U_BinCode\" = {Parameters.ParseParameter(gs1Data["92"])}) AND ";
                }
            }

            // T2 is the document table joined by PreparingBaseQueryForReturns, selected by a
            // cardCode or the Return option.
            if (!string.IsNullOrEmpty(cardCode))
            {
                WhereClause = WhereClause + $"T2.\"CardCode\" = {Parameters.ParseParameter(cardCode)} AND ";
            }
            if (docEntry > 0)
            {
                WhereClause = WhereClause + $"T2.\"DocEntry\" = {Parameters.ParseParameter(docEntry)} AND ";
            }

            return $"{Query}" +
                $"{WhereClause}";
        }

        /// <summary>
        /// Takes the shared filter, ANDs on one group of template conditions, optionally pages, and
        /// reads every Code. Unlike the count path, it applies cardCode and docEntry.
        /// </summary>
        private List<string> PreparingSerialCodes(string token, Dictionary<string, string> gs1Data, string itemCode, string revision, int options, string cardCode, int docEntry, int offSet = 0, int rowNumber = 0)
        {
            var result = new List<string>();
            var Query = PreparingCommonSearchQuery(gs1Data, "T0.\"Code\"", "Code", itemCode, revision, options, cardCode, docEntry);

            var AttributeCompareSNField = GetListAttributeFieldsToCompare(token, gs1Data);
            // Rows are grouped by template code so each template becomes one OR branch. For
            // template A with one valued attribute F, the branch reads (T0."U_STempl" = A AND (
            // T0."F" = value)). A template whose rows carry no Value still yields a branch that
            // only checks U_STempl.
            IEnumerable<IGrouping<dynamic, Dictionary<string, dynamic>>> templatesList = AttributeCompareSNField.GroupBy(prp => prp["TemplateCode"]);
            if (templatesList.Count() > 0)
            {
                Query += "(";

                foreach (var templateGrouping in templatesList)
                {
                    Query += string.Format("(T0.\"U_STempl\" = {0} AND (", Parameters.ParseParameter(templateGrouping.Key));
                    var attributesForTemplate = templateGrouping.Where(prp => prp.ContainsKey("Value") && !string.IsNullOrEmpty(prp["Value"]));
                    foreach (var templateAttribute in attributesForTemplate)
                    {
                        Query += string.Format(@" T0.""{0}"" = {1} AND", templateAttribute["SNField"], Parameters.ParseParameter(templateAttribute["Value"]));
                    }
                    if (attributesForTemplate.Count() > 0)
                    {
                        // Removes the " AND" left after the final attribute before closing both
                        // parentheses.
                        Query = Query.Substring(0, Query.Length - 4);
                        Query += ")) OR ";
                    }
                    else
                    {
                        // Without valued attributes, the last five characters "AND (" are removed,
                        // leaving only the template check before ") OR ".
                        Query = Query.Substring(0, Query.Length - 5);
                        Query += ") OR ";
                    }
                }

                // Drops the final "OR " before closing the outer group, which sits right after the
                // shared filter's trailing "AND ".
                Query = Query.Substring(0, Query.Length - 3);
                Query += ")";
            }
            else
            {
                // With no templates, the trailing word, "AND" or a bare "WHERE", is cut off. The
                // line break is checked too: when no condition was added, WHERE starts its own
                // line, so the last space lies earlier on the FROM line.
                var generatedQuery = Query.TrimEnd();
                var indexToCut = Math.Max(generatedQuery.LastIndexOf(" ", generatedQuery.Length), generatedQuery.LastIndexOf("\r\n", generatedQuery.Length));
                Query = generatedQuery.Substring(0, indexToCut);
            }
            if (rowNumber > 0)
            {
                // Paging needs a stable ORDER BY. HANA takes LIMIT/OFFSET and other databases the
                // OFFSET/FETCH NEXT form; rowNumber 20 with offSet 40 returns rows 41 to 60 by
                // DocEntry.
                if (ConnectionHolder.DbType == CylaLia.Core2.Connection.DatabaseType.Hana)
                {
                    Query += $@"
ORDER BY T0.""DocEntry"" 
LIMIT {rowNumber} 
OFFSET {offSet} 
";
                }
                else
                {
                    Query += $@"
ORDER BY T0.""DocEntry"" 
OFFSET {offSet} ROWS
FETCH NEXT {rowNumber} ROWS ONLY
";
                }
            }
            QueryManager QM = new QueryManager();
            QM.CommandText = Query;
            using (var Rs = QM.Execute(token))
            {
                // Every row's Code is collected, and an empty result gives an empty list.
                while (!Rs.EoF)
                {
                    result.Add(Rs.Fields.Item("Code").Value);

                    Rs.MoveNext();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads active template attribute rows and attaches to each the GS1 value it is compared
        /// with, as a "Value" entry. Null or empty GS1 data returns an empty list, so the full
        /// search then adds no template group.
        /// </summary>
        private List<Dictionary<string, dynamic>> GetListAttributeFieldsToCompare(string token, Dictionary<string, string> gs1Data)
        {
            var result = new List<Dictionary<string, dynamic>>();
            if (gs1Data == null || gs1Data?.Count == 0)
            {
                return result;
            }
            var commandText = $@"
SELECT 
	DISTINCT 
	T0.""Code"" AS ""TemplateCode"", 
	T1.""U_SNField"" AS ""SNField"",
	T1.""U_GS1Dsc"" AS ""GS1Desc"",
	T1.""U_TrimFrom"" AS ""TrimFrom"",
	T1.""U_TrimTo"" AS ""TrimTo""
FROM ""@CT_SR_OSTM"" T0 
INNER JOIN ""@CT_SR_STM1"" T1 ON
	T1.""Code"" = T0.""Code"" 
WHERE 
	T0.""U_Active"" = N'Y' ";

            // The GS1Dsc filter is added only when some key falls outside the skip list. When all
            // keys are skip keys, every active template's attributes are returned and none gets a
            // Value, so each template becomes a branch that checks only U_STempl.
            if (gs1Data?.Count > 0 && gs1Data.Where(prp => gs1PrefixSkipSearching.Contains(prp.Key, StringComparer.InvariantCultureIgnoreCase) == false).Count() > 0)
            {
                commandText += $@" AND T1.""U_GS1Dsc"" IN ({QueryManager.GenerateSqlInStatment(gs1Data.Select(prp => prp.Key)).Value})";
            }

            var QM = new QueryManager();
            QM.CommandText = commandText;
            using (var Rs = QM.Execute(token))
            {
                while (!Rs.EoF)
                {
                    var gs1Dsc = new Dictionary<string, dynamic>();
                    gs1Dsc.Add("TemplateCode", Rs.Fields.Item("TemplateCode").Value);
                    gs1Dsc.Add("SNField", Rs.Fields.Item("SNField").Value);
                    gs1Dsc.Add("GS1Desc", Rs.Fields.Item("GS1Desc").Value);
                    gs1Dsc.Add("TrimFrom", Rs.Fields.Item("TrimFrom").Value);
                    gs1Dsc.Add("TrimTo", Rs.Fields.Item("TrimTo").Value);
                    result.Add(gs1Dsc);
                    Rs.MoveNext();
                }
            }

            if (gs1Data?.Count > 0)
            {
                foreach (var item in result)
                {
                    string gs1Key = item["GS1Desc"].ToString();
                    // Only rows whose GS1 description is in the data and is not a skip key get a
                    // Value. Rows without one are ignored as conditions by PreparingSerialCodes.
                    if (gs1Data.ContainsKey(gs1Key) && gs1PrefixSkipSearching.Contains(gs1Key, StringComparer.InvariantCultureIgnoreCase) == false)
                    {
                        var valueLength = gs1Data[item["GS1Desc"].ToString()].Length;
                        // Trimming applies only when both positions are non-zero and within the
                        // value length; otherwise the whole value is used. Positions are 1-based
                        // and inclusive: TrimFrom 3 and TrimTo 6 on "ABCDEFGH" give Substring(2,
                        // 4), that is "CDEF".
                        if ((item["TrimFrom"] != 0 && item["TrimTo"] != 0) && item["TrimTo"] - item["TrimFrom"] - 1 <= gs1Data[item["GS1Desc"].ToString()].Length && item["TrimFrom"] <= valueLength && item["TrimTo"] <= valueLength)
                        {
                            var value = gs1Data[item["GS1Desc"].ToString()];
                            value = value.Substring((int)item["TrimFrom"] - 1, (int)item["TrimTo"] - (int)item["TrimFrom"] + 1);   //Cut from and to (from needs -1 , to needs -item[TrimFrom]+1);
                            item.Add("Value", value);
                        }
                        else
                        {
                            item.Add("Value", gs1Data[item["GS1Desc"].ToString()]);
                        }
                    }
                }
            }
                
            return result;
        }

        /// <summary>
        /// Default base query with no join. Overrides must keep the T0 alias and the trailing
        /// "WHERE ", because the conditions and the trims rely on both.
        /// </summary>
        protected virtual string PreparingCommonBaseQuery(string resultField, string resultName)
        {
            return $@"
SELECT {resultField} AS ""{resultName}""
FROM ""{baseSerialNumberMasterDataTable}"" T0
WHERE ";
        }

        protected virtual string PreparingBaseQueryForReturns(string resultField, string resultName,bool isGRPOBased)
        {
            string queryPartial = "";
            if (isGRPOBased)
            {
                queryPartial = @"INNER JOIN ""@CT_SR_OSTR"" T1 ON T1.""U_ParentCode"" = T0.""Code"" INNER JOIN ""OPDN"" T2 ON T2.""DocEntry"" = T1.""U_TransEntry""";
            
            }
            else
            {
                queryPartial = @"INNER JOIN ""@CT_SR_OSTR"" T1 ON T1.""U_ParentCode"" = T0.""Code"" INNER JOIN ""ODLN"" T2 ON T2.""DocEntry"" = T1.""U_TransEntry""";
            
            }
            

            return $@"
SELECT {resultField} AS ""{resultName}""
FROM ""{baseSerialNumberMasterDataTable}"" T0
{queryPartial}
WHERE ";
        }

        /// <summary>
        /// With key "21" in the GS1 data it counts matches first. Zero returns an empty list and
        /// one returns that single code, both without cardCode, docEntry, template attributes or
        /// paging. Without key "21", or with several matches, it runs the full search.
        /// </summary>
        public List<string> GetSerialNumberCode(string token, Dictionary<string, string> gs1Data = null, string itemCode = "", string revision = "", int options = (int)SerializationMasterData.SearchOption.All, string cardCode = "", int docEntry = 0, int offSet = 0, int rowNumber = 0)
        {
            var baseResult = new List<string>();

            if (GS1ContainsSerialNumber(gs1Data) )
            {

                var countSerialNumbers = CheckCountSerialNumber(token, gs1Data, itemCode, revision, options);

                if (countSerialNumbers == 0)
                {
                    return baseResult;
                }
               
                if (countSerialNumbers == 1)
                {
                   return new List<string>()
                    {
                        GetSerialNumberCode(token, gs1Data, itemCode, revision, options)
                    };
                }
            }
            
            return PreparingSerialCodes(token, gs1Data, itemCode, revision, options, cardCode, docEntry, offSet, rowNumber);
        }
    }
}
