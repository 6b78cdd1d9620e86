/*
 * Generates SSCC codes through a database stored procedure and checks or reads SSCC definitions in
 * the "@CT_WMS_SSCC" table, building each SQL text by string interpolation with values passed
 * through EscapeSql. On HANA connections the procedure is invoked with CALL and a quoted name,
 * otherwise with EXEC. The obsolete members work on SSCCDefinition objects: GetSSCDefinition loads
 * one row into a definition, and ValidateSSCCDefinition checks its digit fields and total length.
 */
using CylaLia.Base.Exceptions;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.Tools.SSCC
{
    public class SSCCTools
    {
        /// <summary>
        /// Doubles each single quote so a value fits inside a quoted SQL literal, for example a'b
        /// becomes a''b; null passes through as null, which the string interpolation renders as an
        /// empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        public string GenerateSSCC(WMSConnection connection, string transaction = "", string baseDocEntry = "", string cardCode = "", string whsCode = "")
        {
            string SSCC = "";
            if (connection.IsHana)
            {

                // The user signature is inserted unquoted as a number, while the four optional
                // arguments default to empty strings and are sent as quoted literals.
                SSCC = connection.ExecuteScalar<string>($"CALL \"CT_WMS_SSCCGenerator\" ({connection.Company.UserSignature}, '{EscapeSql(transaction)}', '{EscapeSql(baseDocEntry)}', '{EscapeSql(cardCode)}', '{EscapeSql(whsCode)}')");
            }
            else
            {
                SSCC = connection.ExecuteScalar<string>($"EXEC CT_WMS_SSCCGenerator {connection.Company.UserSignature}, '{EscapeSql(transaction)}', '{EscapeSql(baseDocEntry)}', '{EscapeSql(cardCode)}', '{EscapeSql(whsCode)}' ");
            }

            return SSCC;

        }
        public string DefaultSSCCTemplateCode { get { return "000000000000000000000000000001"; } }
        public bool ExistSSCCDefinition(WMSConnection connection, string code)
        {
            // Counts matching rows and returns true only for exactly one, so both a missing code
            // and duplicated codes give false.
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"@CT_WMS_SSCC\" WHERE \"Code\" = N'{EscapeSql(code)}'") == 1;
        }
        public bool ExistSSCCDefinitionForCardcode(WMSConnection connection, string cardCode)
        {
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"@CT_WMS_SSCC\" WHERE \"U_CardCode\" = N'{EscapeSql(cardCode)}'") == 1;
        }

        [Obsolete]
        private bool ValidateSSCCDefinition(SSCCDefinition ssccDef)
        {
            if (ssccDef.CompanyId.Length < 7 || ssccDef.CompanyId.Length > 10)
            {
                throw new SSCCException("Company ID length must be between 7-10 digits");
            }

            foreach (char c in ssccDef.CompanyId)
            {
                if (!char.IsDigit(c))
                {
                    throw new SSCCException("Company Id must contain only digits");
                }
            }

            if (ssccDef.SerialReference.Length < 6 || ssccDef.SerialReference.Length > 9)
            {
                throw new SSCCException("Serial reference length must be between 6-9 digits");
            }

            foreach (char c in ssccDef.SerialReference)
            {
                if (!char.IsDigit(c))
                {
                    throw new SSCCException("Serial reference must contain only digits");
                }
            }

            // Total length check: for example extension "0", a 7-digit company id and a 9-digit
            // serial give 1 + 7 + 9 = 17; the extension's own length is constrained only through
            // this sum.
            if (ssccDef.ToString().Length != 17)
            {
                throw new SSCCException($"Definition with code: {ssccDef.Code} have invalid field content. Extension + Company prefix + Serial reference length must be 17 digits.");
            }

            return true;
        }

        [Obsolete]
        private SSCCDefinition GetSSCDefinition(WMSConnection connection, string code)
        {
            string query = $"SELECT \"Code\", \"U_Extension\", \"U_CmpPrefix\", \"U_SerialRef\" FROM \"@CT_WMS_SSCC\" WHERE \"Code\" = N'{EscapeSql(code)}'";
            int objectsFound = 0;
            // Only the first row is used when several match, and no rows at all raises
            // SSCCException.
            List<SimpleBusinessItem> result = connection.ExecuteList(query, out objectsFound);

            if (result.Count == 0)
            {
                throw new SSCCException($"No SSCC definition with code: {code}");
            }

            return new SSCCDefinition
            {
                Code = result[0].Header["Code"],
                CompanyId = result[0].Header["U_CmpPrefix"],
                Extension = result[0].Header["U_Extension"],
                SerialReference = result[0].Header["U_SerialRef"]
            };
        }
    }
}
