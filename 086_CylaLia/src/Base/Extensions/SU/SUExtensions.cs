/*
 * Extension methods on WMSConnection that query the @CT_WMS_OSTU table by building SQL text with
 * the caller's value embedded as a quoted literal. Existence checks count the matching rows and
 * return true when the count is above zero. Lookups return a column through ExecuteScalar, or two
 * columns through ExecuteMultiFieldQuery. Several lookups accept either a U_Code or a U_SSCC value
 * as the identifier and differ only in which U_Status values they let through. Every embedded
 * value first passes through Escape.
 */
using CylaLia.Base.SU;
using CylaLia.Connection;
using System.Xml.Linq;

namespace CylaLia.Base.Extensions.SU
{
    public static class SUExtensions
    {
        /// <summary>
        /// Rows with U_Status 'C' are left out of the count, so a code whose only rows have that
        /// status reports false.
        /// </summary>
        public static bool SUExistsSUCode(this WMSConnection conn, string suCode)
        {
            return conn.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""@CT_WMS_OSTU"" WHERE ""U_Code"" = N'{Escape(suCode)}' AND ""U_Status"" <> 'C'") > 0;
        }
        public static bool SUExistsCode(this WMSConnection conn, string code)
        {
            return conn.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""@CT_WMS_OSTU"" WHERE ""Code"" = N'{Escape(code)}'") > 0;
        }
        public static bool SSCCCodeExist(this WMSConnection conn, string sscc)
        {
            return conn.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""@CT_WMS_OSTU"" WHERE ""U_SSCC"" = N'{Escape(sscc)}' AND ""U_Status"" <> 'C'") > 0;
        }
        /// <summary>
        /// Unlike SSCCCodeExist, only rows whose status is exactly 'O' are counted.
        /// </summary>
        public static bool SSCCCodeOpenExist(this WMSConnection conn, string sscc)
        {
            return conn.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""@CT_WMS_OSTU"" WHERE ""U_SSCC"" = N'{Escape(sscc)}' AND ""U_Status"" = 'O'") > 0;
        }

        public static string GetSUCode(this WMSConnection conn, string suIdentifier)
        {
            // A null or empty identifier returns an empty string without querying the database.
            if (string.IsNullOrEmpty(suIdentifier)) return "";
            var id = Escape(suIdentifier);
            // The same escaped value is compared with both U_Code and U_SSCC, so passing an SSCC
            // returns the matching row's U_Code.
            return conn.ExecuteScalar<string>($@"SELECT ""U_Code"" FROM ""@CT_WMS_OSTU"" WHERE ""U_Status"" = 'O' AND (""U_Code"" = '{id}' OR ""U_SSCC"" = '{id}')");
        }
        public static string GetSUCodeAnyStatus(this WMSConnection conn, string suIdentifier)
        {
            if (string.IsNullOrEmpty(suIdentifier)) return "";
            var id = Escape(suIdentifier);
            return conn.ExecuteScalar<string>($@"SELECT ""U_Code"" FROM ""@CT_WMS_OSTU"" WHERE (""U_Code"" = '{id}' OR ""U_SSCC"" = '{id}')");
        }

        public static SUCodeAndStatus GetSUCodeAndStatus(this WMSConnection conn, string suIdentifier)
        {
            if (string.IsNullOrEmpty(suIdentifier)) return new SUCodeAndStatus();
            var id = Escape(suIdentifier);
            var item = conn.ExecuteMultiFieldQuery($@"SELECT ""U_Code"", ""U_Status"" FROM ""@CT_WMS_OSTU"" WHERE (""U_Code"" = '{id}' OR ""U_SSCC"" = '{id}')");
            // Any result without exactly two header fields becomes a default SUCodeAndStatus.
            if (item.Header.Count != 2) return new SUCodeAndStatus();
            return new SUCodeAndStatus(item.Header[0].Value.ToString(), item.Header[1].Value.ToString());
        }
        public static string GetSUCodeWithNotClosedStatus(this WMSConnection conn, string suIdentifier)
        {
            if (string.IsNullOrEmpty(suIdentifier)) return "";
            var id = Escape(suIdentifier);
            return conn.ExecuteScalar<string>($@"SELECT ""U_Code"" FROM ""@CT_WMS_OSTU"" WHERE ""U_Status"" != 'C' AND (""U_Code"" = '{id}' OR ""U_SSCC"" = '{id}')");
        }
        public static string GetSUStatus(this WMSConnection conn, string suIdentifier)
        {
            if (string.IsNullOrEmpty(suIdentifier)) return "";
            var id = Escape(suIdentifier);
            // Sorting by CreateDate descending puts the newest matching row first in the result.
            return conn.ExecuteScalar<string>($@"SELECT ""U_Status"" FROM ""@CT_WMS_OSTU"" WHERE (""U_Code"" = '{id}' OR ""U_SSCC"" = '{id}') ORDER BY ""CreateDate"" DESC");
        }
        public static int GetSUDocEntry(this WMSConnection conn, string suIdentifier)
        {
            // A null or empty identifier gives -1. Unlike the lookups above, only U_Code is
            // matched here.
            if (string.IsNullOrEmpty(suIdentifier)) return -1;
            return conn.ExecuteScalar<int>($@"SELECT ""DocEntry"" FROM ""@CT_WMS_OSTU"" WHERE ""U_Code"" = '{Escape(suIdentifier)}'");
        }
        public static string GetSUParent(this WMSConnection conn, string suIdentifier)
        {
            if (string.IsNullOrEmpty(suIdentifier)) return "";
            return conn.ExecuteScalar<string>($@"SELECT ""U_Parent"" FROM ""@CT_WMS_OSTU"" WHERE ""U_Code"" = '{Escape(suIdentifier)}'");

        }

        private static string Escape(string value)
        {
            // Doubles each single quote so the value stays inside a single-quoted SQL literal,
            // e.g. AB'C becomes AB''C. A null value passes through as null.
            return value?.Replace("'", "''");
        }
    }
}
