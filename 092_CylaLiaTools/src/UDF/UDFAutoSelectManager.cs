/*
 * Fills user-defined fields on documents, lines, batches and headers from configured SQL queries.
 * Each public entry point returns at once unless the UDFEnableUDFManager flag is set. Otherwise it
 * reads a semicolon-separated list of field names for the transaction type and passes it to one of
 * two fill routines. For each field that is absent or empty, the fill routine reads a SQL text
 * keyed by transaction type and field name and fills its parameters from the parent item and
 * optional line. It runs the query and writes the FldValue column only when exactly one row comes
 * back. Fields that already hold a value are never overwritten.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using static CylaLia.Tools.UDF.UDFConfigReader;

namespace CylaLia.Tools.UDF
{
    public class UDFAutoSelectManager
    {
        private static UDFAutoSelectManager _manager { get; set; } 
        /// <summary>
        /// Created on first access. The class holds no other state, so every call depends only on
        /// its arguments and configuration.
        /// </summary>
        public static UDFAutoSelectManager Manager => _manager ?? (_manager = new UDFAutoSelectManager());

        public void AutoSelectValueForLine(WMSConnection conn, BusinessItem parent, SubBusinessItemContainer line, ConfigTransactionType configTransactionType)
        {
            if (!CustomConfigReader.Manager.ReadBoolValue("UDFEnableUDFManager"))
                return;

            var confiTransactionTypeValue = UDFConfigReader.Manager.GetConfigTransactionTypeAutoSelect(configTransactionType);
            // RemoveEmptyEntries drops blank names, so "A;;B;" yields A and B, and an empty
            // setting yields no names, so no query runs.
            var udfAutoSelectList = CustomConfigReader.Manager.ReadValue(confiTransactionTypeValue).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Results are written into the line's own user fields, and the line is also passed on
            // for parameter substitution.
            BusinessProperties udfs = line.UserFields;            
            FillUpUDFValue(conn, udfAutoSelectList, configTransactionType, udfs, parent, line);
        }

        public void AutoSelectValueForDoc(WMSConnection conn, BusinessItem parent, ConfigTransactionType configTransactionType)
        {
            if (!CustomConfigReader.Manager.ReadBoolValue("UDFEnableUDFManager"))
                return;
            var confiTransactionTypeValue = UDFConfigReader.Manager.GetConfigTransactionTypeAutoSelect(configTransactionType);
            var udfAutoSelectList = CustomConfigReader.Manager.ReadValue(confiTransactionTypeValue).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // No line is passed, so the query parameters come from the parent document only.
            BusinessProperties udfs = ((BusinessItemBase)parent).UserFields;
            FillUpUDFValue(conn, udfAutoSelectList, configTransactionType, udfs, parent);
        }

        /// <summary>
        /// The caller chooses which field collection receives the values, while the line still
        /// feeds the query parameters.
        /// </summary>
        public void AutoSelectValueForBatch(WMSConnection conn, BusinessItem parent, SubBusinessItemContainer line, BusinessProperties udfs, ConfigTransactionType configTransactionType)
        {
            if (!CustomConfigReader.Manager.ReadBoolValue("UDFEnableUDFManager"))
                return;
            var confiTransactionTypeValue = UDFConfigReader.Manager.GetConfigTransactionTypeAutoSelect(configTransactionType);
            var udfAutoSelectList = CustomConfigReader.Manager.ReadValue(confiTransactionTypeValue).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            FillUpUDFValue(conn, udfAutoSelectList, configTransactionType, udfs, parent, line);
        }

        public void AutoSelectValueForHeader(WMSConnection conn, BusinessItem value, ConfigTransactionType configTransactionType)
        {
            if (!CustomConfigReader.Manager.ReadBoolValue("UDFEnableUDFManager"))
                return;
            var confiTransactionTypeValue = UDFConfigReader.Manager.GetConfigTransactionTypeAutoSelect(configTransactionType);
            var udfAutoSelectList = CustomConfigReader.Manager.ReadValue(confiTransactionTypeValue).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Header variant: values go into the item's Header properties instead of a UserFields
            // collection.
            FillUpUDFValueForHeader(conn, udfAutoSelectList, configTransactionType, value);
        }

        private void FillUpUDFValue(WMSConnection conn, string[] udfAutoSelect, ConfigTransactionType configTransactionType, BusinessProperties udfs, BusinessItem parent, SubBusinessItemContainer line = null)
        {
            foreach (string udf in udfAutoSelect)
            {
                // A field is processed when no property has that exact, case-sensitive name, or
                // when it exists with a null or empty value.
                if (!udfs.Exists(prp => prp.Name.Equals(udf)) || (udfs.Exists(prp => prp.Name.Equals(udf)) && string.IsNullOrEmpty(udfs[udf])))
                {
                    string SQL = UDFConfigReader.Manager.SQLConfig.ReadValue(UDFConfigReader.Manager.GetConfigUDFTypeSQL(configTransactionType.ToString(), udf));
                    SQL = CylaLia.Tools.SQL.GetSQLQueryWithCustomParameters(SQL, parent, line);
                    // An empty SQL text after substitution means nothing is configured for this
                    // field, so it is skipped.
                    if (!string.IsNullOrEmpty(SQL))
                    {
                        int count;
                        List<SimpleBusinessItem> list = conn.ExecuteList(SQL, out count);
                        // Zero or several rows leave the field as it was; with one row, a missing
                        // FldValue column (matched ignoring case) sets the field to an empty
                        // string.
                        if (count == 1)
                            udfs[udf] = list.First().Header.Exists(prp => prp.Name.Equals("FldValue", StringComparison.InvariantCultureIgnoreCase)) ? list.First().Header["FldValue"] : "";
                    }
                }
            }
        }

        private void FillUpUDFValueForHeader(WMSConnection conn, string[] udfAutoSelect, ConfigTransactionType configTransactionType, BusinessItem value)
        {
            foreach (string udf in udfAutoSelect)
            {
                // Same fill rule as the line/document routine, but checked against Header
                // properties of the item.
                if (!((BusinessItemBase)value).Header.Exists(prp => prp.Name.Equals(udf)) || (((BusinessItemBase)value).Header.Exists(prp => prp.Name.Equals(udf)) && string.IsNullOrEmpty(((BusinessItemBase)value).Header[udf])))
                {
                    string SQL = UDFConfigReader.Manager.SQLConfig.ReadValue(UDFConfigReader.Manager.GetConfigUDFTypeSQL(configTransactionType.ToString(), udf));
                    SQL = CylaLia.Tools.SQL.GetSQLQueryWithCustomParameters(SQL, value, null);
                    if (!string.IsNullOrEmpty(SQL))
                    {
                        int count;
                        List<SimpleBusinessItem> list = conn.ExecuteList(SQL, out count);
                        // Only a single-row result is written here as well; for example, two
                        // matching rows leave the header field empty.
                        if (count == 1)
                            ((BusinessItemBase)value).Header[udf] = list.First().Header.Exists(prp => prp.Name.Equals("FldValue", StringComparison.InvariantCultureIgnoreCase)) ? list.First().Header["FldValue"] : "";
                    }
                }
            }
        }

    }
}
