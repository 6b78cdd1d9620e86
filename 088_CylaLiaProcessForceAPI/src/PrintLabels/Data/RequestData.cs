/*
 * Turns the rows of a recordset into label print requests and sends each one to a printing client.
 * CreateRequests reads the column layout once through GetDefinitions, then walks the recordset and
 * builds one RequestData per row, whose Properties map column names to typed values. The indexer
 * reads those values and gives type-shaped defaults for known standard columns that the query did
 * not return. Send works out the printer, employee and requester from the caller, the label
 * settings and the user. It passes the standard values as separate arguments and every
 * non-standard column as an extra list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.ProcessForce.API.Configuration.Label;

namespace CylaLia.ProcessForce.API.PrintLabels.Data
{
    public class RequestData
    {
        /// <summary>
        /// Column names with a fixed meaning. A matching column, in any letter case, is stored
        /// under the spelling given here and is kept out of the extra list in Send.
        /// </summary>
        public static readonly string[] StandardFields = new string[] { 
            "EmpID",
            "DocumentType",
            "DocumentKey",
            "DocumentSubKey",
            "Printer", 
            "CompanyDatabase", 
            "CompanyName", 
            "Header", 
            "ItemCode", 
            "Quantity", 
            "Requester",
            "TransactionType", 
            "UoM", 
            "UserSign", 
            "Weight", 
            "EmployeeCode",
            "CardCode",
            "DistNumber",
            "DocEntry",
            "DocLine",
            "DocType",
            "TransactionType"
        };

        /// <summary>
        /// Standard columns that read as 0 when the query lacks them. Any other missing standard
        /// column reads as "NoData", except those in the next list.
        /// </summary>
        public static readonly string[] IntFields = new string[] { "DocLine", "DocEntry", "EmployeeCode", "DocumentSubKey", "DocumentKey", "UserSign" };
        public static readonly string[] decimalFields = new string[] { "Weight", "Quantity" };

        public static List<RequestData> CreateRequests(CTRecordset rec)
        {
            var result = new List<RequestData>();
            // The definitions come from the column layout alone, so they are built once and shared
            // by every row.
            List<ExtendedDictionaryKeyValue> definitions = GetDefinitions(rec);
            // Reads RecordCount rows from the current position, calling MoveNext after each row is
            // taken.
            for (int i = 0; i < rec.RecordCount; i++)
            {
                result.Add(new RequestData(rec, definitions));
                rec.MoveNext();
            }
            return result;
        }

        internal RequestData(CTRecordset rec, List<ExtendedDictionaryKeyValue> def)
        {
            Properties = new Dictionary<string, ExtendedDictionaryKeyValue>();
            foreach (var definition in def)
            {
                // SetValue is applied to the clone and not to the shared definition used for every
                // row.
                var valueObject = definition.Clone() as ExtendedDictionaryKeyValue;
                valueObject.SetValue(rec.Fields.Item(definition.ParameterKey).Value);
                // The key is case-sensitive. Two columns that map to the same key make Add throw,
                // for example "ItemCode" and "ITEMCODE", which are both stored as "ItemCode".
                Properties.Add(valueObject.ParameterKey, valueObject);
            }
        }

        public Dictionary<string, ExtendedDictionaryKeyValue> Properties { get; set; }

        public dynamic this[string propertyName]
        {
            get
            {
                // This lookup is case-sensitive, so standard names match only in their
                // StandardFields spelling, which GetDefinitions gives them.
                if (Properties.ContainsKey(propertyName))
                    return Properties[propertyName].GetValue();
                else if (StandardFields.Contains(propertyName))
                {
                    // For example, with no Weight column this["Weight"] gives 0m and
                    // this["CardCode"] gives "NoData". A name that is neither a column nor
                    // standard, such as "Foo", throws.
                    if (decimalFields.Contains(propertyName))
                        return 0m;
                    else if (IntFields.Contains(propertyName))
                        return 0;
                    else
                        return "NoData";
                }

                throw new KeyNotFoundException();
            }
        }

        public static List<ExtendedDictionaryKeyValue> GetDefinitions(CTRecordset rec)
        {
            var result = new List<ExtendedDictionaryKeyValue>();
            for (int i = 0; i < rec.Fields.Count; i++)
            {
                var field = rec.Fields.Item(i);
                // The match ignores case. The loop below then swaps in the canonical spelling, so
                // a column "itemcode" is keyed "ItemCode".
                var isStandard = StandardFields.Contains(field.Name, StringComparer.InvariantCultureIgnoreCase);
                var fieldName = field.Name;
                if (isStandard)
                {
                    foreach (var content in StandardFields)
                    {
                        if (content.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            fieldName = content;
                            break;
                        }
                    }
                }

                var valueObject = new ExtendedDictionaryKeyValue();
                valueObject.ParameterType = getTypeNameByField(field);
                valueObject.ParameterKey = fieldName;

                valueObject.IsStandard = isStandard;
                // The value stays empty here, because real row values are set on each row's clone.
                valueObject.ParameterValue = string.Empty;
                result.Add(valueObject);
            }

            return result;
        }

        internal static string getTypeNameByField(ICTField fieldType)
        {
            SAPbobsCOM.BoFieldTypes recordType = fieldType.Type;
            string recordTypeName;
            // Switches on the enum's name. Any type not listed falls back to "String".
            switch (recordType.ToString())
            {
                case "db_Alpha":
                case "db_Memo":
                    recordTypeName = "String";
                    break;
                case "db_Date":
                    recordTypeName = "Date";
                    break;
                case "db_Numeric":
                case "db_Float":
                    recordTypeName = "Numeric";
                    break;
                default:
                    recordTypeName = "String";
                    break;
            }
            return recordTypeName;
        }

        /// <summary>
        /// Returns true once the client accepts the request. Any exception turns into false, so
        /// callers get no error detail.
        /// </summary>
        public bool Send(PrintingClient PrintingClient, UserPrinter user, int labelEmplID, string labelPrinter, string labelRequester, string token)
        {
            var printerName = GetPrinterName(user, labelPrinter, token);
            var empID = GetEmployeeID(user, labelEmplID, token);
            var requester = GetRequester(user, labelRequester, token);
            var sign = user.UserId;

            try
            {
                // The indexer returns dynamic, so this call is bound at run time. A row value
                // whose type fits no parameter throws here and ends as false.
                PrintingClient.InsertARequest(this["CompanyDatabase"], printerName,
                                              this["TransactionType"], requester, empID, sign,
                                              this["DocumentType"], this["DocumentKey"], this["DocumentSubKey"],
                                              this["CardCode"], this["DistNumber"],
                                              this["Header"], this["ItemCode"],
                                              Convert.ToDouble(this["Quantity"]), this["UoM"],
                                              Convert.ToDouble(this["Weight"]), string.Empty, "C", Properties.Values.Where(p => !p.IsStandard).ToList());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Older overload: it takes the printer and employee ID straight from the user and the
        /// requester from the row, without reading the label settings.
        /// </summary>
        [Obsolete]
        public bool Send(PrintingClient PrintingClient, UserPrinter user)
        {
            var sign = user.UserId;
            var empID = user.EmployeeId;

            try
            {
                PrintingClient.InsertARequest(this["CompanyDatabase"], user.PrinterNameInSAP,
                                              this["TransactionType"], this["Requester"], empID, sign,
                                              this["DocumentType"], this["DocumentKey"], this["DocumentSubKey"],
                                              this["CardCode"], this["DistNumber"],
                                              this["Header"], this["ItemCode"],
                                              Convert.ToDouble(this["Quantity"]), this["UoM"],
                                              Convert.ToDouble(this["Weight"]), string.Empty, "C", Properties.Values.Where(p => !p.IsStandard).ToList());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Order: a positive ID from the caller, then a positive EmplID in the label settings, then
        /// the user's EmployeeId. Zero or a negative value counts as unset.
        /// </summary>
        private int GetEmployeeID(UserPrinter user, int emplIdFromUdo, string token)
        {
            if (emplIdFromUdo > 0)
                return emplIdFromUdo;
            // Each helper reads the settings on its own, with the user's token, so one Send may
            // call GetSettings up to three times.
            var currentConfig = ConfigurationLabelManager.GetSettings(user.Token);
            if (currentConfig.EmplID > 0)
                return currentConfig.EmplID;
            return user.EmployeeId;
        }

        private string GetPrinterName(UserPrinter user, string printerNameFromUdo, string token)
        {
            // The row's own Printer value comes first, unless the query has no Printer column, or
            // the value is empty or is the literal text "Printer" in any case. It is read as stored,
            // because the indexer gives "empty" or "NoData" for those. Then come the caller's value,
            // the label settings, and finally the user's SAP printer.
            var rowPrinter = Properties.ContainsKey("Printer") ? Properties["Printer"].Value as string : null;
            if (!string.IsNullOrEmpty(rowPrinter) && !rowPrinter.Equals("Printer", StringComparison.InvariantCultureIgnoreCase))
            {
                return rowPrinter;
            }
            if (!string.IsNullOrEmpty(printerNameFromUdo))
            {
                return printerNameFromUdo;
            }
            var currentConfig = ConfigurationLabelManager.GetSettings(user.Token);
            if (!string.IsNullOrEmpty(currentConfig.Printer))
            {
                return currentConfig.Printer;
            }
            return user.PrinterNameInSAP;
        }

        /// <summary>
        /// Order: the caller's value, then the label settings, then the row's Requester. Unlike the
        /// printer, the row value comes last here, and it reads as "NoData" when the query has no
        /// Requester column.
        /// </summary>
        private string GetRequester(UserPrinter user, string requesterNameFromUdo, string token)
        {
            if (!string.IsNullOrEmpty(requesterNameFromUdo))
            {
                return requesterNameFromUdo;
            }
            var currentConfig = ConfigurationLabelManager.GetSettings(user.Token);
            if (!string.IsNullOrEmpty(currentConfig.Requester))
            {
                return currentConfig.Requester;
            }
            return this["Requester"];
        }
    }
}
