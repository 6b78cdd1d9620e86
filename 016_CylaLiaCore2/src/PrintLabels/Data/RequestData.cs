/*
 * Turns the rows of a recordset into label print requests and sends them through a printing
 * client. GetDefinitions reads the column list once, giving each column a type name and marking
 * the columns whose names appear in StandardFields. CreateRequests then builds one RequestData per
 * row by cloning those definitions and filling in that row's values. The string indexer reads
 * values back and supplies defaults for standard fields the recordset lacked. Send maps the
 * standard values onto the client's positional parameters and passes every non-standard column as
 * an extra list.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.LabelPrinting.WebApiData;
using PostSharp.Patterns.Diagnostics;
using Newtonsoft.Json;
using System.Linq;

namespace CylaLia.Core2.PrintLabels.Data
{
    public class RequestData
    {
        /// <summary>
        /// Names the client's fixed parameters; GetDefinitions matches column names against this
        /// list ignoring case, but the indexer matches exactly.
        /// </summary>
        public static readonly string[] StandardFields = new string[] {
                "EmpID"
                ,"DocumentType"
                ,"DocumentKey"
                ,"DocumentSubKey"
                ,"Printer"
                ,"CompanyDatabase"
                ,"CompanyName"
                ,"Header"
                ,"ItemCode"
                ,"Quantity"
                ,"Requester"
                ,"TransactionType"
                ,"UoM"
                ,"UserSign"
                ,"Weight"
                ,"EmployeeCode"
                ,"CardCode"
                ,"DistNumber"
                ,"DocEntry"
                ,"DocLine"
                ,"DocType"
                ,"TransactionType"
            };
        /// <summary>
        /// Standard fields that the indexer defaults to int 0 when the recordset has no such
        /// column.
        /// </summary>
        public static readonly string[] IntFields = new string[] {
                "DocLine"
                ,"DocEntry"
                ,"EmployeeCode"
                ,"DocumentSubKey"
                ,"DocumentKey"
                ,"UserSign"
             };
        /// <summary>
        /// Standard fields that the indexer defaults to decimal zero when absent; this list is
        /// checked before IntFields.
        /// </summary>
        public static readonly string[] decimalFields = new string[]{
                "Weight"
                ,"Quantity"
             };     
        public static List<RequestData> CreateRequests(CTRecordset rec)
        {
            List<RequestData> retVal = new List<RequestData>();
            // Definitions are built once from the column list and used as templates; each request
            // clones them, so one row's values never overwrite another's.
            List<ExtendedDictionaryKeyValue> def = GetDefinitions(rec);
            // One request is built per RecordCount, each reading the recordset's current row;
            // the loop advances it after each request.
            for (int i = 0; i < rec.RecordCount; i++)
            {
                retVal.Add(new RequestData(rec, def));
                rec.MoveNext();
            }
            return retVal;
        }

        internal RequestData(CTRecordset rec, List<ExtendedDictionaryKeyValue> def)
        {
            //po fieldach w data
            //wrzucenie tego do stringDictionarry, nazwa typ i wartoœci
            this.Properties = new Dictionary<string, ExtendedDictionaryKeyValue>();
            foreach (var field in def)
            {
                // The clone keeps the template's type, key and IsStandard flag and gives this row
                // its own value.
                var pro = (field.Clone() as ExtendedDictionaryKeyValue);
                pro.SetValue(rec.Fields.Item(field.ParameterKey).Value);
                // Dictionary.Add throws if two definitions share a key, for example two columns
                // whose names differ only in case and match the same standard name.
                Properties.Add(pro.ParameterKey, pro);
            }
        }

        public static List<ExtendedDictionaryKeyValue> GetDefinitions(CTRecordset rec)
        {
            List<ExtendedDictionaryKeyValue> def = new List<ExtendedDictionaryKeyValue>();
            for (int i = 0; i < rec.Fields.Count; i++)
            {
                ICTField fieldType = rec.Fields.Item(i);
                // Example: a column named "itemcode" matches here, and the loop below renames it
                // "ItemCode" so later lookups use the casing in StandardFields; an unmatched
                // column keeps its own name and gets IsStandard false.
                var tempVar = Enumerable.Contains(StandardFields, fieldType.Name, StringComparer.InvariantCultureIgnoreCase);
                var tempVar2 = fieldType.Name;
                if (tempVar)
                {
                    foreach (var fv in StandardFields)
                        if (fv.Equals(tempVar2, StringComparison.InvariantCultureIgnoreCase))
                        {
                            tempVar2 = fv;
                            break;
                        }
                }

                ExtendedDictionaryKeyValue e = new ExtendedDictionaryKeyValue();
                e.ParameterType = getTypeNameByField(fieldType);
                e.ParameterKey = tempVar2;
                e.IsStandard = tempVar;
                // The constructor later sets each request's value.
                e.ParameterValue = String.Empty;

                def.Add(e);
            }
            return def;
        }

        public Dictionary<string, ExtendedDictionaryKeyValue> Properties { get; set; }

        public dynamic this[string propertyName]
        {
            get
            {
                // The dictionary uses the default case-sensitive comparer, so callers must pass
                // the normalized key, e.g. "ItemCode".
                if (Properties.ContainsKey(propertyName))
                    return Properties[propertyName].GetValue();
                else if (Enumerable.Contains(StandardFields, propertyName))
                {
                    // Example: a recordset without a Weight column yields decimal 0, one without
                    // DocEntry yields 0, and one without Header yields "NoData"; a missing name
                    // outside StandardFields throws.
                    var tempVar = Enumerable.Contains(decimalFields, propertyName);
                    if (tempVar)
                        return decimal.Zero;
                    else if (Enumerable.Contains(IntFields, propertyName))
                        return 0;
                    else
                        return "NoData";
                }
                else
                    throw new KeyNotFoundException();
            }
        }

        internal static string getTypeNameByField(ICTField fieldType)
        {
            BoFieldTypes type = fieldType.Type;
            string retVal;
            // The enum value is matched by its name: db_Float gives "Numeric", db_Date gives
            // "Date", and any type not listed falls back to "String".
            switch (type.ToString())
            {
                case "db_Alpha":
                case "db_Memo":
                    retVal = "String";
                    break;
                case "db_Date":
                    retVal = "Date";
                    break;
                case "db_Numeric":
                case "db_Float":
                    retVal = "Numeric";
                    break;

                default:
                    retVal = "String";
                    break;
            }
            return retVal;
        }
        public bool Send(CylaLia.LabelPrinting.WebApiClient.PrintingClient PrintingClient,UserPrinter user)
        {
            bool IsSucces = false;
            try
            {
                int userId = user.UserId;
                int employeeId = user.EmployeeId;
				
                PrintingClient.InsertARequest(
                    this["CompanyDatabase"]
                    , user.PrinterNameInSAP
                    , this["TransactionType"]
                    , this["Requester"]
                    , employeeId
                    , userId
                    , this["DocumentType"]
                    , this["DocumentKey"]
                    , this["DocumentSubKey"]
                    , this["CardCode"]
                    , this["DistNumber"]
                    , this["Header"]
                    , this["ItemCode"]
                    , Convert.ToDouble(this["Quantity"])
                    , this["UoM"]
                    , Convert.ToDouble(this["Weight"])
                    , string.Empty
                    , "C"
                    , Properties.Values.Where(p=>!p.IsStandard).ToList()
                    );
                // Reached only if InsertARequest returns without throwing.
                IsSucces = true;
            }
            catch (Exception )
            {
                // Any exception, including a run-time binding failure, is reported only as false,
                // so callers cannot tell the cause.
                IsSucces = false;
            }

            return IsSucces;
        }
    }
}
