/*
 * Builds the SQL text for a transaction and query type, and checks a scanned value against the
 * rows that query returns. GetQuery writes user, branch and filter fields into the parent
 * BusinessItem, and copies the filter fields into the value item when one is given. It then picks
 * either the configured custom SQL or a built-in resource, and passes it to SQLTools for final
 * preparation. Afterwards it clears the filter fields. The filter fields live on those items only
 * between the prepare and clear steps. ValidScannerValue wraps the built query in a
 * case-insensitive COUNT over one column and decides from the count.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using CylaLia.Base.Resources;
using CylaLia.Base.Tools.Http;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.Base.Resources;

namespace CylaLia.Base.CustomQuery
{
    public class CustomQueryManager
    {
        private static CustomQueryManager _manager { get; set; }
        /// <summary>
        /// The instance is created on first access and then reused for every later call.
        /// </summary>
        public static CustomQueryManager Manager
        {
            get
            {
                if(_manager == null)
                {
                    _manager = new CustomQueryManager();
                }
                return _manager;
            }
        }

        /// <summary>
        /// The order of steps matters. The item fields are filled before GetSQLQuery runs, so they
        /// are present while it prepares the query. The filter fields are blanked afterwards, so a
        /// later call on the same item starts without them. MultiBranch, UserId and UserNameSAP are
        /// not cleared.
        /// </summary>
        public string GetQuery(WMSConnection conn, HttpRequestMessage request, TransactionWMS transaction, QueryTypeEnum queryType,  BusinessItem parent,BusinessItem value = null,SubBusinessItemContainer lineProperties = null,BusinessProperties udf = null,bool ignoreFilter = false)
        {
            PreparingCustomParameters(conn,parent);
            PreparingWhereParameters(conn,request,parent,value,transaction,queryType,conn.IsHana,ignoreFilter);
            string result = ReadQuery(conn, transaction, queryType);
            result = CylaLia.Tools.SQL.SQLTools.Manager.GetSQLQuery(conn,result,parent,value,lineProperties,udf,request);
            ClearWhereParameters(parent,value);
            return result;
        }

        public bool ValidScannerValue(string valueToCheck, WMSConnection conn, HttpRequestMessage request, TransactionWMS transaction, QueryTypeEnum queryType, BusinessItem parent, BusinessItem value = null, SubBusinessItemContainer lineProperties = null, BusinessProperties udf = null, bool possibleMoreThenOneResult = false)
        {
            // ignoreFilter is true here, so the request's filter is skipped. The where fragment
            // then comes from FilterValueFromScanner when the parent has that field, and is ''=''
            // otherwise.
            string query = GetQuery(conn, request, transaction, queryType, parent, value, lineProperties, udf, true);
            query = PreparingScannerQuery(conn,transaction,queryType,query,valueToCheck);
            int resultValue = conn.ExecuteScalar<int>(query);
            // A count of 2 gives true only when more than one result is allowed. A count of 0
            // always gives false.
            if(possibleMoreThenOneResult)
            {
                return resultValue > 0;
            }
            return resultValue == 1;
        }
        /// <summary>
        /// This overload takes the SQL text directly and passes no request. The query must return a
        /// column named FldValue, because the comparison is made against that column.
        /// </summary>
        public bool ValidScannerValue(string valueToCheck, WMSConnection conn,
            string sqlQuery, BusinessItem parent, BusinessItem value = null,
            SubBusinessItemContainer lineProperties = null, BusinessProperties udf = null,
            bool possibleMoreThenOneResult = false)
        {
            string query = CylaLia.Tools.SQL.SQLTools.Manager.GetSQLQuery(conn, sqlQuery, parent, value, lineProperties, udf, null);
            // Both sides are put through UPPER and the column is cast to NVARCHAR(4000), so "abc"
            // matches "ABC".
            query = "SELECT COUNT(T0.\"FldValue\") FROM (" + query + ") T0 WHERE UPPER(CAST(T0.\"FldValue\" AS NVARCHAR(4000))) = UPPER(N'" + EscapeSqlValue(valueToCheck) + "')";

            int resultValue = conn.ExecuteScalar<int>(query);
            if (possibleMoreThenOneResult)
            {
                return resultValue > 0;
            }
            return resultValue == 1;
        }

        private string PreparingScannerQuery(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType, string query, string valueToCheck)
        {
            string bindField = GetBindFieldName(conn,transaction,queryType);
            // The bind field from the view model names the column that is compared. The built
            // query is used as a subquery aliased T0.
            return  "SELECT COUNT(T0.\"" + bindField + "\") FROM (" +query+") T0 WHERE UPPER(CAST(T0.\"" + bindField + "\" AS NVARCHAR(4000))) = UPPER(N'" + EscapeSqlValue(valueToCheck) + "')";
        }

        /// <summary>
        /// Each single quote is doubled, so O'Neil becomes O''Neil inside the N'...' literal. Null
        /// input returns null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        public string GetBindFieldName(WMSConnection conn,TransactionWMS transaction,QueryTypeEnum queryType)
        {
            return Configuration.CustomQuerySupported.Manager.GetViewModel(conn, transaction, queryType).BindField;
        }
        private  void PreparingCustomParameters(WMSConnection conn,BusinessItem parent)
        {
            // These fields are set again on every call, so they reflect the connection's current
            // user and branch setting.
            parent["MultiBranch"] = Branches.Branches.BranchEnabled(conn);
            parent["UserId"] = conn.Company.UserSignature;
            parent["UserNameSAP"] = conn.Company.UserName;
        }
        private  void PreparingWhereParameters(WMSConnection conn,HttpRequestMessage request,BusinessItem parent,BusinessItem value,TransactionWMS transaction, QueryTypeEnum queryType,bool isHana,bool ignoreFilter)
        {

            // A filter value from the request takes priority. The scanner field is used only when
            // the request gives an empty value.
            string valueFromFilter = GetFilterValue(request,ignoreFilter); 
            if(String.IsNullOrEmpty(valueFromFilter))
            {
                // The scanner field is read only when the item's header lists it.
                if(parent.Header.Any(x => x.Name.Equals("FilterValueFromScanner")))
                {
                    valueFromFilter = parent["FilterValueFromScanner"];
                }
            }
            parent["WhereFilterValue"] = valueFromFilter;
            // The raw value and the built WHERE fragment are stored under separate fields.
            parent["WhereFilterQuery"] = PreparingWhereQueryParameter(conn,transaction,queryType,valueFromFilter, isHana);

            // The value item gets the same filter fields as the parent.
            if (value != null)
            {
                value["WhereFilterValue"] = parent["WhereFilterValue"];
                value["WhereFilterQuery"] = parent["WhereFilterQuery"];
            }
            
        }
        /// <summary>
        /// The fields are set to empty strings, not removed. FilterValueFromScanner is blanked only
        /// on items whose header already has it.
        /// </summary>
        private void ClearWhereParameters(BusinessItem parent, BusinessItem value)
        {
            parent["WhereFilterValue"] ="";
            parent["WhereFilterQuery"] ="";
            if(parent.Header.Any(x => x.Name.Equals("FilterValueFromScanner")))
            {
                parent["FilterValueFromScanner"] = "";
            }
            if (value != null)
            {
                value["WhereFilterValue"] = "";
                value["WhereFilterQuery"] = "";
                if (value.Header.Any(x => x.Name.Equals("FilterValueFromScanner")))
                {
                    value["FilterValueFromScanner"] = "";
                }
            }
        }
        /// <summary>
        /// The configured SQL is used only when EnabledCustomQuery is true. Otherwise the text
        /// comes from the query resource named by the view model for this transaction and type.
        /// </summary>
        private  string ReadQuery(WMSConnection conn,TransactionWMS transaction,QueryTypeEnum queryType)
        {
            string result="";
            if(CustomQueryConfigReader.Manager.EnabledCustomQuery(conn,transaction,queryType))
            {
               result =  CustomQueryConfigReader.Manager.ReadValueSQL(conn,transaction,queryType);
            }
            else
            {
                result = QueryResourceManager.GetResource(Configuration.CustomQuerySupported.Manager.GetViewModel(conn,transaction,queryType).ResourceName);
            }
            return result;
        }
        private  string GetFilterValue(HttpRequestMessage request,bool ignoreFilter)
        {
            if(ignoreFilter)
            {
                return "";
            }
            string value ="";
            // Only one filter is applied: the first entry returned when the dictionary is
            // enumerated. No filters gives an empty value.
            Dictionary<string, string> filterValues = RequestTools.GetFilterValues(request);
            if (filterValues.Count > 0)
            {
                value = filterValues.First().Value;
            }
            return value;
        }
        /// <summary>
        /// Builds one LIKE condition per filter column and joins them with OR. For example, with
        /// columns T0.ItemCode and T0.DocDate and value ab on SQL Server, the result is
        /// CAST(T0.ItemCode AS NVARCHAR(4000)) LIKE N'%ab%' OR CONVERT(VARCHAR(20), T0.DocDate,
        /// fmt) LIKE N'%ab%'. An empty value, or no filter columns, gives ''='', which is always
        /// true.
        /// </summary>
        private  string PreparingWhereQueryParameter(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryTypeEnum ,string value, bool isHana)
        {
            StringBuilder whereSb = new StringBuilder();
            if(!String.IsNullOrEmpty(value))
            {
                value = EscapeSqlValue(value);
                string[] whereParameters = GetWhereParameter(conn,transaction,queryTypeEnum);
                if (whereParameters.Count() > 0)
                {
                    for (int i = 0; i < whereParameters.Length; i++)
                    {
                        if (i > 0)
                        {
                            whereSb.Append(" OR ");
                        }
                        string whereParameter = whereParameters[i];
                        // Any column whose name contains "Date", in any case, is first turned into
                        // text in the configured date format. The search therefore matches the
                        // formatted date rather than the stored value.
                        if (whereParameter.IndexOf("Date", StringComparison.InvariantCultureIgnoreCase) != -1)
                        {
                            if(isHana)
                            {
                                whereSb.Append("UPPER(TO_VARCHAR(TO_DATE(" + whereParameter + "), '" + CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatHANAQuery + "')) LIKE UPPER(N'%" + value + "%')");
                            }
                            else
                            {
                                // When a replace character is configured, it is removed from the
                                // converted date text before matching.
                                if(!String.IsNullOrEmpty(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLReplaceChar))
                                {
                                    whereSb.Append("REPLACE(CONVERT(VARCHAR(20), " + whereParameter + ", " + CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLQuery + "), '"+ CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLReplaceChar + "', '') LIKE N'%" + value + "%'");
                                }
                                else
                                {
                                    whereSb.Append("CONVERT(VARCHAR(20), " + whereParameter + ", " + CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLQuery + ") LIKE N'%" + value + "%'");
                                }
                            }
                        }
                        else
                        {
                            // On HANA both sides go through UPPER. On SQL Server no UPPER is
                            // applied, so the column collation decides case matching.
                            if(isHana)
                            {
                                whereSb.Append("UPPER(TO_VARCHAR(" + whereParameter + ")) LIKE UPPER(N'%" + value + "%')");
                            }
                            else
                            {
                                whereSb.Append("CAST(" + whereParameter + " AS NVARCHAR(4000)) LIKE N'%" + value + "%'");
                            }
                        }
                    }
                }
                else
                {
                    whereSb.Append("''=''");
                }
            }
            else
            {
                whereSb.Append("''=''");
            }
            return whereSb.ToString();
        }
        /// <summary>
        /// The same switch as ReadQuery is used, so the filter columns come from the same source as
        /// the query: the custom settings or the built-in FilterParameters.
        /// </summary>
        private string[] GetWhereParameter(WMSConnection conn, TransactionWMS transaction,QueryTypeEnum queryTypeEnum)
        {
            if(CustomQueryConfigReader.Manager.EnabledCustomQuery(conn,transaction,queryTypeEnum))
            {
                return CustomQueryConfigReader.Manager.ReadFilterParameters(conn,transaction,queryTypeEnum);
            }
            else
            {
                return FilterParameters.Manager.GetFilterParameters(transaction, queryTypeEnum);
            }
        }

    }
}
