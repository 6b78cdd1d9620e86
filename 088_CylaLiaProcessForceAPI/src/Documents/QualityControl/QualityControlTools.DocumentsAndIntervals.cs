/*
 * Maps a short transaction-type code to a document header table name and to an object code, and
 * reads item details into stored test protocols. It also parses day and hour counts out of a
 * time-between-tests string such as "2d5h". The two mapping methods accept the same set of codes
 * and return an empty string for any other input, so callers should treat "" as an unknown type.
 * The protocol update runs only when a configuration flag holds "Y"; each matching protocol is
 * then loaded, refreshed from item details and saved.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using System;
using System.Globalization;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    internal partial class QualityControlTools
    {
        public static string GetDocumentHeaderTable(string transType)
        {
            string documentHeaderTable;
            // Matching is exact and case-sensitive, so "pr" falls through to the default. "BT",
            // "ST" and "IT" share one table, in line with GetDocumentObjectCode, which also groups
            // them.
            switch (transType)
            {
                case "PR":
                    documentHeaderTable = "@CT_PF_OPRE";
                    break;
                case "GR":
                    documentHeaderTable = "OIGN";
                    break;
                case "PG":
                    documentHeaderTable = "OPDN";
                    break;
                case "PP":
                    documentHeaderTable = "OPOR";
                    break;
                case "PI":
                    documentHeaderTable = "OPCH";
                    break;
                case "SS":
                    documentHeaderTable = "ORDR";
                    break;
                case "SD":
                    documentHeaderTable = "ODLN";
                    break;
                case "SI":
                    documentHeaderTable = "OINV";
                    break;
                case "BT":
                case "ST":
                case "IT":
                    documentHeaderTable = "OWTR";
                    break;
                default:
                    documentHeaderTable = "";
                    break;
            }
            return documentHeaderTable;
        }
        public static string GetDocumentObjectCode(string transType)
        {
            string objectCode;
            // Takes the same keys as GetDocumentHeaderTable; a code added to one switch needs a
            // matching case in the other.
            switch (transType)
            {
                case "PG":
                    objectCode = "20";
                    break;
                case "GR":
                    objectCode = "59";
                    break;
                case "PR":
                    objectCode = "CT_PF_PickReceipt";
                    break;
                case "PP":
                    objectCode = "22";
                    break;
                case "PI":
                    objectCode = "18";
                    break;
                case "SS":
                    objectCode = "17";
                    break;
                case "SD":
                    objectCode = "15";
                    break;
                case "SI":
                    objectCode = "13";
                    break;
                case "BT":
                case "ST":
                case "IT":
                    objectCode = "67";
                    break;
                default:
                    objectCode = "";
                    break;
            }
            return objectCode;
        }

        internal static void UpdateItemProperiesInQCTestProtocols(string token, string itemCode)
        {
            CTRecordset testProtocols;
            int i;

            // The whole update is skipped unless this configuration value is exactly "Y".
            if (QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_UpdateQCTestProtocolsItemsProperties") == "Y")
            {
                var qm = new QueryManager
                {
                    CommandText = string.Format("select \"Code\" from \"@CT_PF_OTCL\" where \"U_ItemCode\" = N'{0}'", (itemCode ?? string.Empty).Replace("'", "''"))
                };
                using (testProtocols = qm.Execute(token))
                {
                    for (i = 0; i < testProtocols.RecordCount; i++)
                    {
                        string testProtocolCode = testProtocols.Fields.Item("Code").Value;
                        // A fresh protocol object is created for each row, so state from the
                        // previous record does not carry over.
                        ITestProtocol testProtocol = UdoFactoryClass.CreateDocument(token, ObjectTypes.TestProtocol) as ITestProtocol;
                        // Only a load that returns 0 leads to an update; other results skip the
                        // row silently.
                        if (testProtocol.GetByKey(testProtocolCode) == 0)
                        {
                            testProtocol.UpdateItemPropertiesFromItemDetails();
                            testProtocol.Update();
                        }
                        // Called on every pass, whether or not the load succeeded, so the next
                        // iteration reads the next row.
                        testProtocols.MoveNext();
                    }
                }
            }
        }

        public static int ExtractDaysFromTimeBetweenTests(string timeBetweenTests)
        {
            string timeDataString;
            int result;

            if (string.IsNullOrEmpty(timeBetweenTests)) return 0;
            // The text is lowercased, so "2D" and "2d" parse the same way.
            timeDataString = timeBetweenTests.ToLower(CultureInfo.InvariantCulture);
            if (timeDataString.Contains("d"))
            {
                // Digits before the first "d" are the day count: "2d5h" gives Substring(0, 1) =
                // "2", which is 2. Non-numeric text here makes Convert.ToInt32 throw a
                // FormatException.
                result = Convert.ToInt32(timeDataString.Substring(0, timeDataString.IndexOf("d")));
            }
            else
            {
                result = 0;
            }

            return result;
        }

        public static int ExtractHoursFromTimeBetweenTests(string timeBetweenTests)
        {
            string timeDataString;
            int result;

            if (string.IsNullOrEmpty(timeBetweenTests)) return 0;
            timeDataString = timeBetweenTests.ToLower(CultureInfo.InvariantCulture);
            if (timeDataString.Contains("h"))
            {
                if (timeDataString.Contains("d"))
                {
                    // The hours sit between "d" and "h": for "2d5h", "d" is at 1 and "h" is at 3,
                    // so Substring(2, 1) = "5", which is 5. This assumes the day part comes before
                    // the hour part.
                    result = Convert.ToInt32(timeDataString.Substring(timeDataString.IndexOf("d") + 1, timeDataString.IndexOf("h") - timeDataString.IndexOf("d") - 1));
                }
                else
                {
                    // Without days, "7h" gives Substring(0, 1) = "7", which is 7.
                    result = Convert.ToInt32(timeDataString.Substring(0, timeDataString.IndexOf("h")));
                }
            }
            else
            {
                result = 0;
            }

            return result;
        }
    }
}
