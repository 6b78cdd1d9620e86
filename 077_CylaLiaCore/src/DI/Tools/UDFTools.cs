/*
 * Reads the user-field definitions of one table from the CUFD table into ICustomField objects and
 * fills each with its valid value/description pairs from UFD1. The one-letter type and edit-type
 * codes stored there are turned into SAPbobsCOM enums by two private lookup methods. A second
 * public path takes field names, strips their "U_" prefix, passes them to a shared query along
 * with two table names, and returns the AliasID values it yields with the prefix restored. Both
 * public methods force a garbage collection and wait for finalizers before returning, including
 * when they throw.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Setup.UDO.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Queries;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Tools
{
    public class UDFTools
    {
        /// <summary>
        /// Maps an EditType code to a field subtype. Any code not listed here, including null,
        /// falls through to st_None.
        /// </summary>
        private static SAPbobsCOM.BoFldSubTypes GetSubType(string str)
        {
            switch (str)
            {
                case "Q":
                    return SAPbobsCOM.BoFldSubTypes.st_Quantity;
                case "%":
                    return SAPbobsCOM.BoFldSubTypes.st_Percentage;
                case "P":
                    return SAPbobsCOM.BoFldSubTypes.st_Price;
                case "T":
                    return SAPbobsCOM.BoFldSubTypes.st_Time;
                case "B":
                    return SAPbobsCOM.BoFldSubTypes.st_Link;
                case "I":
                    return SAPbobsCOM.BoFldSubTypes.st_Image;
                default:
                    return SAPbobsCOM.BoFldSubTypes.st_None;
            }
        }
        /// <summary>
        /// Maps a TypeID code to a field type. "B" becomes db_Float, and any unlisted code falls
        /// back to db_Alpha.
        /// </summary>
        private static SAPbobsCOM.BoFieldTypes getFieldType(string str)
        {
            switch (str)
            {
                case "A":
                    return SAPbobsCOM.BoFieldTypes.db_Alpha;
                case "D":
                    return SAPbobsCOM.BoFieldTypes.db_Date;
                case "B":
                    return SAPbobsCOM.BoFieldTypes.db_Float;
                case "N":
                    return SAPbobsCOM.BoFieldTypes.db_Numeric;
                case "M":
                    return SAPbobsCOM.BoFieldTypes.db_Memo;

                default:
                    return SAPbobsCOM.BoFieldTypes.db_Alpha;
            }
        }

        /// <summary>
        /// Same as the three-argument overload with nothing excluded.
        /// </summary>
        [Log]
        public static List<ICustomField> GetUDFFromSystemTable(string Token, string tableName)
        {
            return GetUDFFromSystemTable(Token, tableName, null);
        }
        /// <summary>
        /// Runs one CUFD query for the table, plus one UFD1 query per field that is kept, so the
        /// number of round trips grows with the table's field count.
        /// </summary>
        [Log]
        public static List<ICustomField> GetUDFFromSystemTable(string Token, string tableName, IEnumerable<string> except)
        {
            List<ICustomField> udfList = new List<ICustomField>();

            try
            {
                using (QueryManager qm = new QueryManager())
                {
                    qm.SimpleTableName = "CUFD";
                    qm.SetSimpleResultFields(new string[] { "TableID", "AliasID", "Descr", "TypeID", "EditType", "SizeID", "EditSize", "FieldID" });
                    qm.SetSimpleWhereFields(new string[] { "TableID" });

                    using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, tableName))
                    {
                        // Field handles are fetched once and then read again on every row as the
                        // recordset advances.
                        ICTField ff = rs.Fields.Item("AliasID");
                        ICTField ffid = rs.Fields.Item("FieldID");
                        ICTField descr = rs.Fields.Item("Descr");
                        ICTField tt = rs.Fields.Item("TypeID");
                        ICTField et = rs.Fields.Item("EditType");
                        ICTField ess = rs.Fields.Item("EditSize");

                        while (!rs.EoF)
                        {
                            string name = ff.Value.ToString();
                            // Exclusion uses an exact AliasID match. The recordset must be
                            // advanced before continue, or the loop would keep reading the same
                            // row.
                            if (except != null && except.Any(x => x == name))
                            {
                                rs.MoveNext();
                                continue;
                            }
                            ICustomField udf = new TableCustomField();
                            udf.SetDescription(descr.Value.ToString());
                            udf.SetName(name);
                            udf.SetType(getFieldType(tt.Value));
                            udf.SetSubType(GetSubType(et.Value));
                            udf.SetEditSize(ess.Value);
                            //validvalues

                            using (QueryManager qmvalidvals = new QueryManager())
                            {
                                qmvalidvals.SimpleTableName = "UFD1";
                                qmvalidvals.SetSimpleResultFields(new string[] { "Descr", "FldValue" });
                                qmvalidvals.SetSimpleWhereFields(new string[] { "TableID", "FieldID" });
                                // Valid values are keyed by the table name and by the FieldID of
                                // the current CUFD row.
                                using (CTRecordset rs2 = qmvalidvals.ExecuteSimpleParameters(Token, tableName, ffid.Value))
                                {
                                    if (rs2.RecordCount > 0)
                                    {
                                        for (int i = 0; i < rs2.RecordCount; i++)
                                        {
                                            // Reads by position: index 1 is FldValue and index 0
                                            // is Descr, following the order passed to
                                            // SetSimpleResultFields. Reordering that array would
                                            // swap the key and the description.
                                            string value = rs2.Fields.Item(1).Value;
                                            string desc = rs2.Fields.Item(0).Value;
                                            udf.ValidValuesMD.Add(value, desc);
                                            rs2.MoveNext();
                                        }
                                    }
                                    rs2.CleanMemory();
                                }


                            }
                            udfList.Add(udf);
                            rs.MoveNext();
                        }
                        rs.CleanMemory();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the same message and keeps the original exception as the inner
                // exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure, after the using blocks have disposed the
                // recordsets and query managers.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return udfList;
        }
        [Log]
        public static List<string> GetUserFieldsToCopy(string token, string[] udfNames, string baseTable, string toCopyTable)
        {
            try
            {
                List<string> ret = new List<string>();
                // Returns early on a null or empty array, which also keeps Aggregate from throwing
                // on an empty sequence.
                if (udfNames == null || udfNames.Length == 0)
                    return ret;
                for (int i = 0; i < udfNames.Length; i++)
                {
                    // The stripped name is written back into the caller's array, so the caller
                    // sees names without the prefix afterwards.
                    if (udfNames[i].StartsWith("U_"))
                        udfNames[i] = udfNames[i].Remove(0, 2);

                }
                // Builds a comma-separated list of N-prefixed SQL literals and doubles any single
                // quotes. For example, {"Color", "O'Neil"} becomes N'Color',N'O''Neil'.
                var udfsIncludedInList = udfNames.Select(p => string.Format("N'{0}'", p.Replace("'", "''"))).Aggregate((x, y) => string.Concat(x, ",", y));
                using (var rs = CylaLia.Core.DI.Queries.Query.Queries.GetCommonUDFs(token, baseTable, toCopyTable, udfsIncludedInList))
                {
                    var fields = rs.Fields;
                    // Collects every AliasID the query returns, in the order the rows come back.
                    while (!rs.EoF)
                    {
                        string aliasidvalue = fields.Item("AliasID").Value;
                        ret.Add(aliasidvalue);
                        rs.MoveNext();
                    }
                }
                // Restores the prefix on each result, so "Color" is returned as "U_Color".
                return ret.Select(p => string.Format("U_{0}", p)).ToList();
            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

        }

    }
}
