/*
 * Builds SQL text that counts how many rows in other user tables still refer to a given object, so
 * a caller can tell whether the object is still in use before deleting it. The text is chosen
 * first by the connection's database type, then by the object type, and it carries a
 * composite-format placeholder {0} where the object's key goes. Some keys are compared as bare
 * numbers and others as quoted Unicode strings. Combinations that have no query throw instead of
 * returning text.
 */
using System;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    internal partial class QualityControlTools
    {
        /// <summary>
        /// Returns a format string, not a result: each returned text contains {0}, so the key must
        /// be substituted, for example with string.Format, before it is executed. A returned count
        /// of 0 means no referencing rows were found.
        /// </summary>
        private static string GetDeletabilitySqlQuery(ObjectTypes objType)
        {
            // The outer switch reads the shared static connection setting, so the dialect follows
            // whatever connection is active when this is called.
            switch (ConnectionHolder.DbType)
            {
                // This branch uses square-bracket identifiers and an uppercase N prefix for
                // Unicode string literals.
                case DatabaseType.SQL:
                {
                    // Every case here either returns or throws, so no case falls through to the
                    // Hana branch.
                    switch (objType)
                    {
                        case ObjectTypes.Complaint:
                            // The key is compared unquoted, so it must be numeric text;
                            // substituting 42 gives WHERE U_ComplaintNo = 42.
                            return @"SELECT COUNT(DocEntry) FROM [@CT_PF_OQCT] WHERE U_ComplaintNo = {0}";

                        case ObjectTypes.ComplaintReason:
                            // The key is wrapped in N'…', so string codes are compared as Unicode
                            // literals; substituting R1 gives U_RsnCode = N'R1'.
                            return @"SELECT COUNT(DocEntry) FROM [@CT_PF_CPL1] WHERE U_RsnCode = N'{0}'";

                        case ObjectTypes.ComplaintGroup:
                            return @"SELECT COUNT(Code) FROM [@CT_PF_OCRS] WHERE U_GrpCode = N'{0}'";

                        case ObjectTypes.Defect:
                            // Each UNION ALL branch produces exactly one COUNT row, and the outer
                            // SUM adds them. For example, 2 matching rows in @CT_PF_QCT4 and 1 in
                            // @CT_PF_NTR1 give 3. UNION ALL keeps equal counts such as 1 and 1;
                            // plain UNION would collapse them into a single row and give 1.
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_QCT4] WHERE U_DefCode = N'{0}' UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_NTR1] WHERE U_DefCode = N'{0}' ) [T0]";

                        case ObjectTypes.DefectGroup:
                            return @"SELECT COUNT(Code) FROM [@CT_PF_ODEF] WHERE U_DefGrpCode = N'{0}'";

                        case ObjectTypes.Inspector:
                            return @"SELECT COUNT(DocEntry) FROM [@CT_PF_OQCT] WHERE U_InsCode = N'{0}'";

                        case ObjectTypes.InspectorNcmr:
                            // The same key is checked against two different columns in two tables,
                            // and both counts are added into one total.
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_OQCT] WHERE U_NcmrInsCode = N'{0}' UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_ONTR] WHERE U_NcmrCrtCode = N'{0}' ) [T0]";

                        case ObjectTypes.InspectorGroup:
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(Code) [Quantity] FROM [@CT_PF_OINS] WHERE U_InsGrpCode = N'{0}' UNION ALL SELECT COUNT(Code) FROM [@CT_PF_OINN] WHERE U_InsGrpCode = N'{0}' ) [T0]";

                        case ObjectTypes.NcmrTransaction:
                            // As with Complaint, the key is substituted as a bare number rather
                            // than a quoted string.
                            return @"SELECT COUNT(DocEntry) FROM [@CT_PF_OQCT] WHERE U_NcmrNo = {0}";

                        case ObjectTypes.Reason:
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_QCT1] WHERE U_RsnCode = N'{0}' UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_QCT8] WHERE U_RsnCode = N'{0}' ) [T0]";

                        case ObjectTypes.ReasonNcmr:
                            return @"SELECT COUNT(DocEntry) FROM [@CT_PF_NTR2] WHERE U_NcmrRsnCode = N'{0}'";

                        case ObjectTypes.ReasonGroup:
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(Code) [Quantity] FROM [@CT_PF_ORSN] WHERE U_RsnGrpCode = N'{0}' UNION ALL SELECT COUNT(Code) FROM [@CT_PF_ORNN] WHERE U_RsnGrpCode = N'{0}' ) [T0]";

                        case ObjectTypes.TestProperty:
                            // Three counts are summed here: two counting Code and one counting
                            // DocEntry, so a property referenced in any of the three tables makes
                            // the total non-zero.
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(Code) [Quantity] FROM [@CT_PF_TCL2] WHERE U_PrpCode = N'{0}' UNION ALL SELECT COUNT(Code) FROM [@CT_PF_TPT1] WHERE U_PrpCode = N'{0}' UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_QCT1] WHERE U_PrpCode = N'{0}' ) [T0]";

                        case ObjectTypes.TestPropertyGroup:
                            return @"SELECT COUNT(Code) FROM [@CT_PF_OTPR] WHERE U_TestPrpGrpCode = N'{0}'";

                        case ObjectTypes.TestProtocol:
                            return @"SELECT COUNT(DocEntry) FROM [@CT_PF_OQCT] WHERE U_TestProtocolNo = N'{0}'";

                        case ObjectTypes.TestProtocolGroup:
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(Code) [Quantity] FROM [@CT_PF_OTCL] WHERE U_GrpCode = N'{0}' UNION ALL SELECT COUNT(Code) FROM [@CT_PF_OTPT] WHERE U_GrpCode = N'{0}' ) [T0]";

                        case ObjectTypes.TestProtocolTemplate:
                            return @"SELECT COUNT(Code) FROM [@CT_PF_OTCL] WHERE U_TemplateCode = N'{0}'";

                        case ObjectTypes.QualityControlTest:
                            // The single {0} is used twice, once unquoted and once inside N'…'; a
                            // key of 15 yields U_QcTestNo = 15 and U_QcTest = N'15', so the key
                            // must be valid both as a number and as text.
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_ONTR] WHERE U_QcTestNo = {0} UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_OCPL] WHERE U_QcTest = N'{0}' ) [T0]";

                        case ObjectTypes.QualityControlTestPool:
                            // Resolves the pool in two steps: the pool row with DocEntry {0}
                            // supplies U_QcTestPoolNo, tests in @CT_PF_OQCT with that U_QcPoolNo
                            // supply their U_QcTestNo values, and references to those tests are
                            // counted in @CT_PF_ONTR and @CT_PF_OCPL and summed. The inner =
                            // comparison expects the pool subquery to return at most one row.
                            return @"SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_ONTR] WHERE U_QcTestNo IN (SELECT ""U_QcTestNo"" FROM ""@CT_PF_OQCT"" WHERE ""U_QcPoolNo"" = (select ""U_QcTestPoolNo"" FROM ""@CT_PF_OQCP"" WHERE ""DocEntry"" = {0})) UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_OCPL] WHERE U_QcTest IN (SELECT ""U_QcTestNo"" FROM ""@CT_PF_OQCT"" WHERE ""U_QcPoolNo"" = (select ""U_QcTestPoolNo"" FROM ""@CT_PF_OQCP"" WHERE ""DocEntry"" = {0}))) [T0]";

                        case ObjectTypes.VehicleInspection:
                            return @"SELECT COUNT(DocEntry) FROM [@CT_PF_OCVI] WHERE U_GRCode = N'{0}'";

                        case ObjectTypes.VehicleInspectionGroup:
                            return @"SELECT COUNT(Code) FROM [@CT_PF_OCVC] WHERE U_VGrpCode = N'{0}'";

                        case ObjectTypes.QualityPlan:
                        {
                            // In an interpolated verbatim string, {{0}} renders as a literal {0}
                            // and "" renders as ", so the returned text keeps the placeholder for
                            // later formatting; the string has no interpolation holes.
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_TCL10"" WHERE ""U_QualityPlanCode"" = N'{{0}}'";
                        }
                        case ObjectTypes.SamplingTable:
                        {
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OQPL"" WHERE ""U_SamplingTable"" = N'{{0}}'";
                        }
                        case ObjectTypes.InspectionLevel:
                        {
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OQPL"" WHERE ""U_InspectionLevel"" = N'{{0}}'";
                        }
                        case ObjectTypes.AcceptanceQualityLimit:
                        {
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OQPL"" WHERE ""U_AcceptanceQualityLimit"" = N'{{0}}'";
                        }
                        default:
                            // Reached for any ObjectTypes value that has no case above, including
                            // values added to the enum later.
                            throw new Exception("UDO object is not supported.");
                    }
                }

                // This branch uses double-quoted identifiers and "AS" aliases, and most string
                // keys use a lowercase n prefix.
                case DatabaseType.Hana:
                {
                    switch (objType)
                    {
                        // Same numeric comparison as the SQL Server branch: the key is inserted
                        // unquoted.
                        case ObjectTypes.Complaint:
                            return $@"SELECT COUNT(""DocEntry"") FROM ""@CT_PF_OQCT"" WHERE ""U_ComplaintNo"" = {{0}}";

                        case ObjectTypes.ComplaintReason:
                            // Here {{0}} becomes {0} inside n'…', giving for example "U_RsnCode" =
                            // n'R1' after formatting.
                            return $@"SELECT COUNT(""DocEntry"") FROM ""@CT_PF_CPL1"" WHERE ""U_RsnCode"" = n'{{0}}'";

                        case ObjectTypes.ComplaintGroup:
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OCRS"" WHERE ""U_GrpCode"" = n'{{0}}'";

                        case ObjectTypes.Defect:
                            // As in the SQL Server form, one COUNT per table is added by SUM over
                            // UNION ALL; the derived table is named with AS T0, and the count
                            // column is aliased "Quantity" so the outer SUM can name it.
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""DocEntry"") AS ""Quantity"" FROM ""@CT_PF_QCT4"" WHERE ""U_DefCode"" = n'{{0}}' UNION ALL SELECT COUNT(""DocEntry"") FROM ""@CT_PF_NTR1"" WHERE ""U_DefCode"" = n'{{0}}') AS T0";

                        case ObjectTypes.DefectGroup:
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_ODEF"" WHERE ""U_DefGrpCode"" = n'{{0}}'";

                        case ObjectTypes.Inspector:
                            return $@"SELECT COUNT(""DocEntry"") FROM ""@CT_PF_OQCT"" WHERE ""U_InsCode"" = n'{{0}}'";

                        case ObjectTypes.InspectorNcmr:
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""DocEntry"") AS ""Quantity"" FROM ""@CT_PF_OQCT"" WHERE ""U_NcmrInsCode"" = n'{{0}}' UNION ALL SELECT COUNT(""DocEntry"") FROM ""@CT_PF_ONTR"" WHERE ""U_NcmrCrtCode"" = n'{{0}}') AS T0";

                        case ObjectTypes.InspectorGroup:
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""Code"") AS ""Quantity"" FROM ""@CT_PF_OINS"" WHERE ""U_InsGrpCode"" = n'{{0}}' UNION ALL SELECT COUNT(""Code"") FROM ""@CT_PF_OINN"" WHERE ""U_InsGrpCode"" = n'{{0}}') AS T0";

                        case ObjectTypes.NcmrTransaction:
                            return $@"SELECT COUNT(""DocEntry"") FROM ""@CT_PF_OQCT"" WHERE ""U_NcmrNo"" = {{0}}";

                        case ObjectTypes.Reason:
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""DocEntry"") AS ""Quantity"" FROM ""@CT_PF_QCT1"" WHERE ""U_RsnCode"" = n'{{0}}' UNION ALL SELECT COUNT(""DocEntry"") FROM ""@CT_PF_QCT8"" WHERE ""U_RsnCode"" = n'{{0}}') AS T0";

                        case ObjectTypes.ReasonNcmr:
                            return $@"SELECT COUNT(""DocEntry"") FROM ""@CT_PF_NTR2"" WHERE ""U_NcmrRsnCode"" = n'{{0}}'";

                        case ObjectTypes.ReasonGroup:
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""Code"") AS ""Quantity"" FROM ""@CT_PF_ORSN"" WHERE ""U_RsnGrpCode"" = n'{{0}}' UNION ALL SELECT COUNT(""Code"") FROM ""@CT_PF_ORNN"" WHERE ""U_RsnGrpCode"" = n'{{0}}') AS T0";

                        case ObjectTypes.TestProperty:
                            // Sums three single-row counts across three tables, matching the
                            // three-part SQL Server query for the same object type.
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""Code"") AS ""Quantity"" FROM ""@CT_PF_TCL2"" WHERE ""U_PrpCode"" = n'{{0}}' UNION ALL SELECT COUNT(""Code"") FROM ""@CT_PF_TPT1"" WHERE ""U_PrpCode"" = n'{{0}}' UNION ALL SELECT COUNT(""DocEntry"") FROM ""@CT_PF_QCT1"" WHERE ""U_PrpCode"" = n'{{0}}') AS T0";

                        case ObjectTypes.TestPropertyGroup:
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OTPR"" WHERE ""U_TestPrpGrpCode"" = n'{{0}}'";

                        case ObjectTypes.TestProtocol:
                            return $@"SELECT COUNT(""DocEntry"") FROM ""@CT_PF_OQCT"" WHERE ""U_TestProtocolNo"" = n'{{0}}'";

                        case ObjectTypes.TestProtocolGroup:
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""Code"") AS ""Quantity"" FROM ""@CT_PF_OTCL"" WHERE ""U_GrpCode"" = n'{{0}}' UNION ALL SELECT COUNT(""Code"") FROM ""@CT_PF_OTPT"" WHERE ""U_GrpCode"" = n'{{0}}') AS T0";

                        case ObjectTypes.TestProtocolTemplate:
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OTCL"" WHERE ""U_TemplateCode"" = n'{{0}}'";

                        case ObjectTypes.QualityControlTest:
                            // The same dual use of {0} as in the SQL Server form: it is inserted
                            // bare for U_QcTestNo and quoted for U_QcTest.
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""DocEntry"") AS ""Quantity"" FROM ""@CT_PF_ONTR"" WHERE ""U_QcTestNo"" = {{0}} UNION ALL SELECT COUNT(""DocEntry"") FROM ""@CT_PF_OCPL"" WHERE ""U_QcTest"" = n'{{0}}') AS T0";

                        case ObjectTypes.QualityControlTestPool:
                            // Follows the same lookup from pool DocEntry to pool number to test
                            // numbers as the SQL Server query, and sums the counts from the two
                            // referencing tables.
                            return $@"SELECT SUM(""Quantity"") FROM (SELECT COUNT(""DocEntry"") AS ""Quantity"" FROM ""@CT_PF_ONTR"" WHERE ""U_QcTestNo"" IN (SELECT ""U_QcTestNo"" FROM ""@CT_PF_OQCT"" WHERE ""U_QcPoolNo"" = (select ""U_QcTestPoolNo"" FROM ""@CT_PF_OQCP"" WHERE ""DocEntry"" = {{0}})) UNION ALL SELECT COUNT(""DocEntry"") FROM ""@CT_PF_OCPL"" WHERE ""U_QcTest"" IN (SELECT ""U_QcTestNo"" FROM ""@CT_PF_OQCT"" WHERE ""U_QcPoolNo"" = (select ""U_QcTestPoolNo"" FROM ""@CT_PF_OQCP"" WHERE ""DocEntry"" = {{0}}))) AS T0";

                        case ObjectTypes.VehicleInspection:
                            return $@"SELECT COUNT(""DocEntry"") FROM ""@CT_PF_OCVI"" WHERE ""U_GRCode"" = n'{{0}}'";

                        case ObjectTypes.VehicleInspectionGroup:
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OCVC"" WHERE ""U_VGrpCode"" = n'{{0}}'";
                        // These last four cases return the same text as their SQL Server
                        // counterparts, already written with double-quoted identifiers and an
                        // uppercase N prefix.
                        case ObjectTypes.QualityPlan:
                        {
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_TCL10"" WHERE ""U_QualityPlanCode"" = N'{{0}}'";
                        }
                        case ObjectTypes.SamplingTable:
                        {
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OQPL"" WHERE ""U_SamplingTable"" = N'{{0}}'";
                        }
                        case ObjectTypes.InspectionLevel:
                        {
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OQPL"" WHERE ""U_InspectionLevel"" = N'{{0}}'";
                        }
                        case ObjectTypes.AcceptanceQualityLimit:
                        {
                            return $@"SELECT COUNT(""Code"") FROM ""@CT_PF_OQPL"" WHERE ""U_AcceptanceQualityLimit"" = N'{{0}}'";
                        }
                        default:
                            // Reached for any object type without a Hana query; the message
                            // matches the one in the SQL Server branch.
                            throw new Exception("UDO object is not supported.");
                    }
                }
            }

            // Reached only when DbType is neither SQL nor Hana, because both inner switches return
            // or throw for every input.
            throw new Exception("Database connection type is not supported.");
        }
    }
}
