/*
 * Looks up business partners in OCRD through a WMSConnection to get a display name or to test
 * whether a card code has supplier or customer type. Each query embeds the card code in an N''
 * literal with single quotes doubled.
 */
using CylaLia.Connection;
using System;

namespace CylaLia.Base.Extensions
{
    public static class CustomerExtensions
    {
        public static string GetCustomerName(this WMSConnection conn, string cardCode)
        {
            var customerBi = conn.ExecuteMultiFieldQuery($"SELECT \"CardName\", \"CardCode\" FROM \"OCRD\" WHERE \"CardCode\" = N'{cardCode?.Replace("'", "''")}'");
            // Any header count other than two gives an empty string. Otherwise the first value
            // wins unless it is empty; for example, a blank CardName falls back to CardCode.
            return customerBi.Header.Count != 2 ? "" : string.IsNullOrEmpty(customerBi.Header[0].Value.ToString()) ? customerBi.Header[1].Value.ToString() : customerBi.Header[0].Value.ToString();
        }


        public static bool IsSupplier(this WMSConnection conn, string cardCode) =>
            conn.ExecuteScalar<int>($"SELECT COUNT(\"CardCode\") FROM \"OCRD\" WHERE \"CardCode\" = N'{cardCode?.Replace("'", "''")}' AND \"CardType\" = 'S'") == 1;

        public static bool IsCustomer(this WMSConnection conn, string cardCode) =>
            conn.ExecuteScalar<int>($"SELECT COUNT(\"CardCode\") FROM \"OCRD\" WHERE \"CardCode\" = N'{cardCode?.Replace("'", "''")}' AND \"CardType\" = 'C'") == 1;
    }
}
