/*
 * Turns SQL text with named placeholders into final SQL by binding each placeholder to a value
 * from business items, request headers, connection data or fixed defaults. The public GetSQLQuery
 * overloads run a pass for # tokens, which rewrites them as @ tokens bound from UDF properties,
 * and then a pass for @ tokens; GetSQLQueryWithEmptyParameters binds every @ token to a neutral
 * default instead. Each pass builds a QueryManager, adds one parameter per matched token and takes
 * the string from GetPreparedSQL. Names listed in ExcludedProperties, and BaseDocEntry in the
 * line-only pass, are kept out of QueryManager and substituted by plain text replacement
 * afterwards. Every pass catches its own exceptions, logs them and returns an empty string.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

namespace CylaLia.Tools.SQL
{
    /// <summary>
    /// Placeholder binder shared through the Manager property; its three name lists decide how a
    /// matched placeholder is treated.
    /// </summary>
    public class SQLTools
    {
        /// <summary>
        /// Errors caught in every pass are written to the logger named "SQL".
        /// </summary>
        private Logger _log = NLog.LogManager.GetLogger("SQL");

        /// <summary>
        /// Placeholder names that can be filled from HTTP request headers when no business property
        /// supplies them; GetSQLQueryWithCustomParameters maps each one to a specific header key.
        /// </summary>
        private List<string> RequestParameters = new List<string>()
        {
            "DeviceId",
            "UserNameWMS",
            "UserNameSAP"
        };

        /// <summary>
        /// Placeholder names whose values are wrapped in QmCustomParameter rather than passed to
        /// QueryManager as plain values.
        /// </summary>
        private List<string> CustomQueryParametersName = new List<string>()
        {
            "WhereFilterValue" ,
            "WhereFilterQuery",
            "StatusBatchForTransaction",
            "WMSSettingQueueByBatch",
            "DispatchCardCodes",
            "ExcludeSUCodes","SpecificMORQuery",
            "OrderByQuery",
            "GroupByQuery",
            "ItemCodeCondition",
            "BatchSerialCondition",
            "WhsCodeCondition",
            "SerializationFilter",
            "RevisionPickingBasedOnBaseDoc",
            "SerialAllocQty",
            "BinAbsCondition",
            "DisplayDeliveryBatches",
            "InventoryTransferExistsCondition",
            "BinFilterQuery",
            "WhsCondition",
            "BaseDocEntries"
        };

        /// <summary>
        /// Placeholder names held back from QueryManager in the full binding pass and substituted
        /// into the prepared SQL by text replacement; each name is substituted once, with the value
        /// found at its first match.
        /// </summary>
        private List<string> ExcludedProperties = new List<string>()
        {
            "BaseDocEntry",
            "PutAwaySelectedBinAbs",
            "AllocUse",
            "AdditionalColsInQuery",
            "OrderByQueryBatch"
        };

        private static SQLTools _manager { get; set; }
        /// <summary>
        /// Created on first access and then reused for every later call.
        /// </summary>
        public static SQLTools Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new SQLTools();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Wraps the first value of a request header in a BusinessProperty; returns null when there
        /// is no request or the header is absent, so the caller moves on to its next source.
        /// </summary>
        private BusinessProperty GetHeader(HttpRequestMessage request, string key)
        {
            if (request == null)
            {
                return null;
            }
            IEnumerable<string> HeaderRequest = null;
            if (!request.Headers.TryGetValues(key, out HeaderRequest))
            {
                return null;
            }
            return new BusinessProperty() { Value = HeaderRequest.First() };
        }

        /// <summary>
        /// Full @-token pass: for each placeholder it tries sources in a fixed order, falls back to
        /// a default, adjusts the value's form and then either adds it to QueryManager or sets it
        /// aside for text replacement.
        /// </summary>
        private string GetSQLQueryWithCustomParameters(CylaLia.Connection.WMSConnection conn, string sqlQuery, BusinessItem parent,
            BusinessItem value = null, SubBusinessItemContainer lineProperties = null, HttpRequestMessage request = null)
        {
            try
            {
                // Matches "@" followed by any run of letters, digits and underscores, so a lone
                // "@" yields an empty name; a name used twice in the query is matched, and
                // handled, twice.
                Regex Rx = new Regex(@"@[a-zA-Z_0-9]*");
                MatchCollection APF_Rx = Rx.Matches(sqlQuery);
                QueryManager qm = new QueryManager();
                qm.CommandText = sqlQuery;
                var propName = string.Empty;
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (Match mtch in APF_Rx)
                {
                    // Any token containing "@CT" (case-sensitive) is left untouched and gets no
                    // parameter.
                    if (!mtch.Value.Contains("@CT"))
                    {
                        var originalPropName = mtch.Value.Trim('@');
                        List<string> propNameList = new List<string>();
                        // BinAbsEntry and BinAbs are treated as one name: both spellings are
                        // tried, BinAbsEntry first, and the first that resolves wins.
                        if (originalPropName.ToLower().Equals("binabsentry", System.StringComparison.InvariantCultureIgnoreCase) || originalPropName.ToLower().Equals("binabs", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            propNameList.Add("BinAbsEntry");
                            propNameList.Add("BinAbs");
                        }
                        else
                        {
                            propNameList.Add(originalPropName);
                        }
                        BusinessProperty prp = null;
                        foreach (var item in propNameList)
                        {
                            // Lookup order is value's header, parent's header, line properties,
                            // request headers, then the UserId and Date built-ins; the loop stops
                            // at the first source that gives a property.
                            prp = value?.Header.FirstOrDefault(p => p.Name.Equals(item, StringComparison.CurrentCultureIgnoreCase));
                            // The parent is consulted only when no value item was passed; if value
                            // exists but lacks the property, the parent is skipped.
                            if (prp == null && (value == null && parent != null))
                            {
                                prp = parent.Header.FirstOrDefault(p => p.Name.Equals(item, StringComparison.CurrentCultureIgnoreCase));
                            }
                            if (prp == null && lineProperties != null)
                            {
                                prp = lineProperties?.Properties?.FirstOrDefault(p => p.Name.Equals(item, StringComparison.InvariantCultureIgnoreCase));
                            }
                            // Only DeviceId, UserNameWMS and UserNameSAP come from headers, mapped
                            // to addressIPv4, userWMS and userSAP; a missing header leaves prp
                            // null.
                            if (prp == null && request != null && RequestParameters.Any(prp => prp.Equals(item, StringComparison.InvariantCultureIgnoreCase)))
                            {
                                if (item.Equals("DeviceId", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    prp = GetHeader(request, "addressIPv4");
                                }
                                else if (item.Equals("UserNameWMS", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    prp = GetHeader(request, "userWMS");
                                }
                                else if (item.Equals("UserNameSAP", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    prp = GetHeader(request, "userSAP");
                                }
                            }
                            // UserId comes from the connection's company UserSignature, and Date
                            // from the company date looked up by the connection token.
                            if (prp == null && item.Equals("UserId", StringComparison.InvariantCultureIgnoreCase))
                            {
                                prp = new BusinessProperty() { Value = conn.Company.UserSignature };
                            }
                            if (prp == null && item.Equals("Date", StringComparison.InvariantCultureIgnoreCase))
                            {
                                prp = new BusinessProperty() { Value = CylaLia.Core2.Connection.ConnectionHolder.GetCompanyDate(conn.Token) };
                            }
                            if (prp != null)
                            {
                                break;
                            }
                        }

                        // Unresolved names fall back to a default unless the connection reports a
                        // table by that token, in which case the token is left without a
                        // parameter.
                        if (prp == null)
                        {
                            if (conn.TableExist(mtch.Value))
                            {
                                continue;
                            }
                            else
                            {
                                // The bin and base-document names default to 0; every other
                                // unresolved name defaults to an empty string.
                                if (originalPropName.Equals("BinAbsEntry", StringComparison.InvariantCultureIgnoreCase) || originalPropName.Equals("BinAbs", StringComparison.InvariantCultureIgnoreCase) ||
                                    originalPropName.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase) || originalPropName.Equals("BaseDocLineNum", StringComparison.InvariantCultureIgnoreCase) || originalPropName.Equals("BaseDocumentType", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    prp = new BusinessProperty() { Value = 0 };

                                }
                                else
                                {
                                    prp = new BusinessProperty() { Value = "" };
                                }

                            }
                        }
                        // Wrapping happens before the null check below, so a custom-parameter name
                        // with a null value is wrapped as null instead of becoming "".
                        if (CustomQueryParametersName.Contains(originalPropName))
                        {
                            prp.Value = new QmCustomParameter(prp.Value);
                        }

                        if (prp.Value == null)
                        {
                            prp.Value = "";
                        }
                        // Booleans are passed as their string form, "True" or "False".
                        if (prp.Value.GetType() == typeof(bool))
                        {
                            prp.Value = prp.Value.ToString();
                        }
                        // BaseDocEntry is always passed on as text; an integer 42 becomes "42",
                        // which is later substituted directly for @BaseDocEntry.
                        if ((originalPropName.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase) && prp.Value != null))
                        {
                            var prpUsed = new BusinessProperty()
                            {
                                DataType = PropertyDataType.BOInt,
                                Name = "BaseDocEntry",
                                Value = prp.Value
                            };
                            prpUsed.Value = prpUsed.Value.ToString();

                            prp = prpUsed;
                        }
                        // Excluded names skip QueryManager; only the first occurrence of a name is
                        // kept, so a repeated placeholder still gets one value.
                        if (!ExcludedProperties.Contains(originalPropName))
                        {
                            qm.AddParameter(originalPropName, prp.Value);
                        }
                        else
                        {
                            if (!dic.ContainsKey(originalPropName))
                            {
                                dic.Add(originalPropName, prp.Value);
                            }
                        }
                    }
                }
                // After preparing, each held-back name is replaced in the resulting text; for
                // example "@BaseDocEntry" with value "42" turns "WHERE X = @BaseDocEntry" into
                // "WHERE X = 42".
                var query = qm.GetPreparedSQL();

                foreach (var item in dic)
                {
                    query = query.Replace($"@{item.Key}", item.Value);
                }
                return query;
            }
            catch (Exception ex)
            {
                // Any failure while binding is logged and the pass returns "" instead of a partly
                // built query.
                _log.Error(ex, ex.Message);
                return "";
            }
        }
        private string GetSQLQueryWithCustomParametersUDF(string sqlQuery, BusinessProperties udf = null)
        {
            try
            {
                Regex Rx = new Regex(@"#[a-zA-Z_0-9]*");
                MatchCollection APF_Rx = Rx.Matches(sqlQuery);
                // With no # tokens the query comes back unchanged, without going through
                // QueryManager.
                if (APF_Rx.Count == 0)
                {
                    return sqlQuery;
                }
                QueryManager qm = new QueryManager();

                foreach (Match mtch in APF_Rx)
                {
                    // A lone "#" gives an empty name and is skipped.
                    var propName = mtch.Value.Trim('#');
                    if (!string.IsNullOrEmpty(propName))
                    {
                        // TrimStart removes any leading run of 'U' and '_' characters, not the
                        // exact prefix; "U_Color" becomes "Color".
                        propName = propName.TrimStart("U_".ToCharArray());
                        // The UDF name must match exactly, case included; when there is no UDF
                        // collection or no match the value is "".
                        BusinessProperty prp = udf?.FirstOrDefault(p => p.Name.Equals(propName));
                        if (prp == null)
                        {
                            prp = new BusinessProperty() { Value = "" };
                        }
                        if (prp.Value.GetType() == typeof(bool))
                        {
                            prp.Value = prp.Value.ToString();
                        }
                        // Integer UDFs are parsed from their string form; "12" gives 12, while an
                        // empty or unparsable string gives 0 because TryParse leaves the out value
                        // at 0 on failure.
                        if ((prp.DataType == PropertyDataType.BOInt))
                        {
                            var intValue = 0;
                            string valueString = prp.Value.ToString();
                            if (!string.IsNullOrEmpty(valueString))
                            {
                                int.TryParse(valueString, out intValue);
                                prp.Value = intValue;
                            }
                            else
                            {
                                prp.Value = intValue;
                            }
                        }
                        // Replace rewrites every occurrence of the token, so "#U_Qty" anywhere in
                        // the text becomes "@Qty".
                        sqlQuery = sqlQuery.Replace(mtch.Value, "@" + propName);
                        qm.AddParameter(propName, prp.Value);
                    }
                }

                // CommandText is set only after the loop so that QueryManager prepares the
                // rewritten @-form text.
                qm.CommandText = sqlQuery;
                return qm.GetPreparedSQL();
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Binds every @ placeholder to a neutral default without any business data: a custom
        /// fragment for filters and lists, 0 for numeric identifiers, "" for a fixed set of text
        /// names, and an empty custom parameter for anything else that is not a table.
        /// </summary>
        public string GetSQLQueryWithEmptyParameters(CylaLia.Connection.WMSConnection conn, string sqlQuery)
        {
            try
            {
                Regex Rx = new Regex(@"@[a-zA-Z_0-9]*");
                MatchCollection APF_Rx = Rx.Matches(sqlQuery);
                QueryManager qm = new QueryManager();
                qm.CommandText = sqlQuery;
                foreach (Match mtch in APF_Rx)
                {
                    if (!mtch.Value.Contains("@CT"))
                    {
                        object val;
                        var propName = mtch.Value.Trim('@');

                        // WhereFilterQuery becomes the fragment comparing two empty string
                        // literals, and DispatchCardCodes becomes a parenthesised list holding one
                        // empty string.
                        if (propName.Equals("WhereFilterQuery", StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = new QmCustomParameter("''=''");
                        }
                        else if (propName.Equals("BinAbsEntry", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("BaseDocEntry", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("BaseLineNum", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("BaseDocLineNum", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("BaseDocumentType", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("AbsEntry", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("DispatchCardCodes", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = new QmCustomParameter("('')");
                        }
                        else if (propName.Equals("TransactionWMS", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("UserId", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("MorDocEntry", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("MorDocLineNum", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("DecimalPrecision", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            val = 0;
                        }
                        else if (propName.Equals("GroupByQuery", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            // GroupByQuery is bound to its own placeholder text so that
                            // FixGroupByQueryToPass can find it in the prepared SQL and swap in a
                            // fixed clause.
                            val = "@GroupByQuery";
                        }
                        else if (propName.Equals("MultiBranch", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("SemaphorEnabled", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BaseDocumentType", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("UserNameWMS", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("DeviceId", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("EnableNegativeInventory", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("WhsCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("ItemCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("CardCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("DistNumber", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BinEnabled", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("ToWhsCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BinCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("UserNameSAP", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("TypeTranslateBatch", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("TypeTranslateSerial", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("TypeBatch", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("TypeSerial", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("Status", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("Revision", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BaseDocType", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("IncludePickAlloc", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BomItemCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BomRevCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("Date", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BomRevCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("BomItemCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("SerialCode", System.StringComparison.InvariantCultureIgnoreCase) ||
                        propName.Equals("DecimalSeparator", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Branches are tested in order, so BaseDocumentType, which also
                            // appears in this list, has already received 0 from its earlier
                            // branch.
                            val = "";
                        }
                        else
                        {
                            // Tokens the connection reports as tables are left unbound; other
                            // unknown names get an empty custom parameter.
                            if (conn.TableExist(mtch.Value))
                            {
                                continue;
                            }
                            val = new QmCustomParameter("");
                        }

                        qm.AddParameter(propName, val);
                    }
                }
                // The GroupByQuery substitution must run after preparation, because it matches the
                // literal form the placeholder takes in the prepared text.
                return FixGroupByQueryToPass(qm.GetPreparedSQL());
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return "";
            }
        }

        private string FixGroupByQueryToPass(string query)
        {
            return query.Replace("N'@GroupByQuery'", "GROUP BY T10.\"CreateDate\", T10.\"Code\"");
        }

        /// <summary>
        /// The #-token pass runs first and its output is the input to the @-token pass; if the
        /// first pass fails it yields "", so the second pass then works on an empty string.
        /// </summary>
        public string GetSQLQuery(CylaLia.Connection.WMSConnection conn, string sqlQuery, BusinessItem parent,
            BusinessItem value = null, SubBusinessItemContainer lineProperties = null, BusinessProperties udf = null, HttpRequestMessage request = null)
        {
            var sqlUDF = GetSQLQueryWithCustomParametersUDF(sqlQuery, udf);
            var sqlResult = GetSQLQueryWithCustomParameters(conn, sqlUDF, parent, value, lineProperties, request);
            return sqlResult;
        }

        /// <summary>
        /// Line-only variant: placeholders are bound from lineProperties alone, with no request,
        /// connection or default values.
        /// </summary>
        public string GetSQLQuery(string sqlQuery, SubBusinessItemContainer lineProperties)
        {
            var sqlResult = GetSQLQueryWithCustomParameters(sqlQuery, lineProperties);
            return sqlResult;
        }

        /// <summary>
        /// Unlike the full pass, this one matches names case-sensitively, has no fallback defaults
        /// and holds back only BaseDocEntry for text replacement.
        /// </summary>
        private string GetSQLQueryWithCustomParameters(string sqlQuery, SubBusinessItemContainer lineProperties)
        {
            try
            {
                Regex Rx = new Regex(@"@[a-zA-Z_0-9]*");
                MatchCollection APF_Rx = Rx.Matches(sqlQuery);
                QueryManager qm = new QueryManager();
                qm.CommandText = sqlQuery;
                // Holds the text form of BaseDocEntry from its latest match; it stays empty when
                // the query has no such placeholder.
                string BaseDocEntry = string.Empty;
                foreach (Match mtch in APF_Rx)
                {
                    if (!mtch.Value.Contains("@CT"))
                    {
                        var originalPropName = mtch.Value.Trim('@');
                        List<string> propNameList = new List<string>();
                        if (originalPropName.ToLower().Equals("binabsentry", System.StringComparison.InvariantCultureIgnoreCase) || originalPropName.ToLower().Equals("binabs", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            propNameList.Add("BinAbsEntry");
                            propNameList.Add("BinAbs");
                        }
                        else
                        {
                            propNameList.Add(originalPropName);
                        }
                        BusinessProperty prp = null;
                        foreach (var item in propNameList)
                        {
                            // Each name in propNameList is tried until one yields a property, so
                            // for the bin aliases BinAbsEntry is tried before BinAbs.
                            if (prp == null && lineProperties != null)
                            {
                                prp = lineProperties?.Properties?.FirstOrDefault(p => p.Name.Equals(item));
                            }
                        }
                        if (CustomQueryParametersName.Contains(originalPropName))
                        {
                            prp.Value = new QmCustomParameter(prp.Value);
                        }

                        if (prp.Value.GetType() == typeof(bool))
                        {
                            prp.Value = prp.Value.ToString();
                        }
                        if ((originalPropName.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase) && prp.Value != null))
                        {
                            var prpUsed = new BusinessProperty()
                            {
                                DataType = PropertyDataType.BOInt,
                                Name = "BaseDocEntry",
                                Value = prp.Value
                            };
                            prpUsed.Value = prpUsed.Value.ToString();

                            prp = prpUsed;
                        }
                        // BaseDocEntry is kept out of QueryManager and substituted into the
                        // prepared text below.
                        if (!originalPropName.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase))
                        {
                            qm.AddParameter(originalPropName, prp.Value);
                        }
                        else
                        {
                            BaseDocEntry = prp.Value;
                        }

                    }
                }
                var query = qm.GetPreparedSQL();
                // Substitution is skipped when BaseDocEntry is empty, so "@BaseDocEntry" then
                // stays in the returned text as written.
                if (!string.IsNullOrEmpty(BaseDocEntry))
                {
                    query = query.Replace("@BaseDocEntry", BaseDocEntry);
                }
                return query;
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return "";
            }
        }
    }
}
