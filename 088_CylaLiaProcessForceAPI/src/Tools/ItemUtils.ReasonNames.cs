/*
 * Looks up display names by code in user-defined tables: rework reasons, scrap reasons and item
 * revision descriptions. Each method sets up a QueryManager with one table, one result field and
 * its where fields, then runs it with the token followed by the key values. If no row matches, it
 * returns an empty string. The recordset is disposed in a finally block on every return path.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools {

    using System;
    using System.Runtime.CompilerServices;

    using global::PostSharp.Patterns.Diagnostics;


    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils {
        public static string GetReworkReasonName(string Token , string Code) {
            string ret = "";
            CylaLia.Core.DI.Database.QueryManager qm;
            CylaLia.Core.DI.Database.CTRecordset rs;
            qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_ORWRS";
            qm.SetSimpleResultFields("Name");
            qm.SetSimpleWhereFields("Code");
            // Token is passed first, then one value for each where field, in the order the fields
            // were set.
            rs = qm.ExecuteSimpleParameters(Token, Code);
            try {
                if (rs.RecordCount == 0)
                    return "";
                ret = (string)rs.Fields.Item("Name").Value;
                return ret;
            }
            finally {
                if (rs != null)
                    ((IDisposable)(rs)).Dispose();
            }
        }
        public static string GetScrapReasonName(string Token , string Code) {
            string ret = "";
            CylaLia.Core.DI.Database.QueryManager qm;
            CylaLia.Core.DI.Database.CTRecordset rs;
            qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_OSCRS";
            qm.SetSimpleResultFields("Name");
            qm.SetSimpleWhereFields("Code");
            rs = qm.ExecuteSimpleParameters(Token, Code);
            try {
                if (rs.RecordCount == 0)
                    return "";
                ret = (string)rs.Fields.Item("Name").Value;
                return ret;
            }
            finally {
                if (rs != null)
                    ((IDisposable)(rs)).Dispose();
            }
        }
        /// <summary>
        /// Token is the last parameter here, unlike in the reason lookups, but it is still passed
        /// first to ExecuteSimpleParameters.
        /// </summary>
        public static string GetRevisionName(string itemcode , string revisionCode , string Token) {
            string ret = "";
            CylaLia.Core.DI.Database.QueryManager qm;
            CylaLia.Core.DI.Database.CTRecordset rs;
            qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_IDT1";
            qm.SetSimpleResultFields("U_Description");
            qm.SetSimpleWhereFields("U_ParentItemCode" , "U_Code");
            // The values follow the where field order: itemcode matches U_ParentItemCode and
            // revisionCode matches U_Code. A revision is therefore found only under its own parent
            // item.
            rs = qm.ExecuteSimpleParameters(Token , itemcode ,revisionCode);
            try {
                if(rs.RecordCount == 0)
                    return "";
                ret = (string)rs.Fields.Item("U_Description").Value;
                return ret;
            }
            finally {
                if (rs != null)
                    ((IDisposable)(rs)).Dispose();
            }

        }
    }
}
