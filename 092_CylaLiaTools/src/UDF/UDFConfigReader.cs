/*
 * Maps database table names plus an optional object code to named UDF transaction types, and
 * builds the configuration keys, list-file names and SQL parameter sets tied to each type.
 * GetUDFTransactionConfigType turns a table such as "IGN1" into an enum name string, which the
 * Required, AutoSelect and SQL key builders extend by string concatenation. That same string
 * selects a no-show file through GetFileUDFNoShow, which GetListNoShowUDF reads line by line. It
 * also selects the ordered query parameters through PrepareListParametersToUseInSQLQuery. The
 * constructor loads the UDFSQLConfig file reader and fills ListTransaction with table and label
 * pairs.
 */
using CylaLia.Core.DI.Database.Settings;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CylaLia.Core.DI.Database;
using CylaLia.Tools;

namespace CylaLia.Tools.UDF
{
    /// <summary>
    /// Stateless apart from SQLConfig and ListTransaction, which the constructor sets up; every
    /// other instance method only combines strings or reads files.
    /// </summary>
    public class UDFConfigReader
    {
        /// <summary>
        /// Each member's ToString() text is the key used elsewhere, so renaming a member changes
        /// config keys, SQL keys and the parameter switch. The Line, Doc and Batch endings also
        /// decide which no-show file GetFileUDFNoShow picks, because it matches on substrings.
        /// </summary>
        public enum ConfigTransactionType
        {
            /// <summary>
            /// Line, Batch and Doc variants of one transaction share a prefix. For example,
            /// UDFGPROLine yields the keys "UDFGPROLineRequired" and "UDFGPROLine_AutoSelect".
            /// </summary>
            UDFGPROLine,
            UDFGPROBatch,
            UDFGPRODoc,
            UDFGoodsReceiptLine,
            UDFGoodsReceiptBatch,
            UDFGoodsReceiptDoc,
            UDFStockTransferLine,
            UDFStockTransferDoc,
            UDFStockTransferRequestLine,
            UDFStockTransferRequestDoc,
            /// <summary>
            /// The MOR variants share tables WTQ1 and OWTQ with the plain transfer-request members
            /// and are only chosen when the object code is exactly "MOR".
            /// </summary>
            UDFStockTransferMORRequestLine,
            UDFStockTransferMORRequestDoc,
            UDFGoodsIssueLine,
            UDFGoodsIssueDoc,
            UDFDeliveryLine,
            UDFDeliveryDoc,
            UDFPFPickOrderLine,
            UDFPFPickOrderDoc,
            UDFPFPickReceiptLine,
            UDFPFPickReceiptBatch,
            UDFPFPickReceiptDoc,
            UDFSAPReceiptFromProductionLine,
            UDFSAPReceiptFromProductionBatch,
            UDFSAPReceiptFromProductionDoc,
            UDFSAPIssueForProductionLine,
            UDFSAPIssueForProductionDoc,
            UDFReturnLine,
            UDFReturnDoc,
            UDFReturnPOLine,
            UDFReturnPODoc,
            /// <summary>
            /// BatchInfo, SUInfoHeader and DispatchControl end in none of Line, Doc or Batch, so
            /// GetFileUDFNoShow reaches them through their own dedicated branches.
            /// </summary>
            UDFBatchInfo,
            UDFSUInfoHeader,
            UDFDispatchControl,
        }
        /// <summary>
        /// A public static list, so all callers share one instance and any change to it is visible
        /// across the whole process.
        /// </summary>
        public static List<string> ListWorkingParameters = new List<string>() { "Table", "ObjectCode", "StatusName", "QCStatusName", "DistNumber", "SysNumber", "ItemCode", "WhsCode", "ParentWorkflowID", "WMSLineNum", "PrinterName", "WorkflowID", "ShowSUOptions", "ShowContinueSU" };


        /// <summary>
        /// Recomputed on every access under the machine-wide CommonApplicationData folder; the
        /// relative part uses backslash separators written directly into the string.
        /// </summary>
        private static string _fileName { get { return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"CylaLia\CylaLia WMS\Server\UDFSQLConfig.config"); } }

        /// <summary>
        /// Each pair holds the table name as Key and a display label as Value. Several pairs reuse
        /// the same table name; OBTN, for example, appears for GPRO, Goods Receipt and SAP Receipt
        /// batches.
        /// </summary>
        private KeyValuePair<string, string> GPROLine = new KeyValuePair<string, string>("PDN1", "Goods Receipt PO Line");
        private KeyValuePair<string, string> GPROBatch = new KeyValuePair<string, string>("OBTN", "Goods Receipt PO Batch Creation");
        private KeyValuePair<string, string> GPRODoc = new KeyValuePair<string, string>("OPDN", "Goods Receipt PO Document");

        private KeyValuePair<string, string> GoodsReceiptLine = new KeyValuePair<string, string>("IGN1", "Goods Receipt Line");
        private KeyValuePair<string, string> GoodsReceiptBatch = new KeyValuePair<string, string>("OBTN", "Goods Receipt Batch Creation");
        private KeyValuePair<string, string> GoodsReceiptDoc = new KeyValuePair<string, string>("OIGN", "Goods Receipt Document");

        private KeyValuePair<string, string> StockTransferLine = new KeyValuePair<string, string>("WTR1", "Inventory Transfer Line");
        private KeyValuePair<string, string> StockTransferDoc = new KeyValuePair<string, string>("OWTR", "Inventory Transfer Document");

        private KeyValuePair<string, string> StockTransferRequestLine = new KeyValuePair<string, string>("WTQ1", "Inventory Transfer Request Line");
        private KeyValuePair<string, string> StockTransferRequestDoc = new KeyValuePair<string, string>("OWTQ", "Inventory Transfer Request Document");

        /// <summary>
        /// Same table as the plain transfer-request pair, so the Value label is the only thing that
        /// tells the two apart in ListTransaction.
        /// </summary>
        private KeyValuePair<string, string> StockTransferMORRequestLine = new KeyValuePair<string, string>("WTQ1", "Inventory Transfer MOR Request Line");
        private KeyValuePair<string, string> StockTransferMORRequestDoc = new KeyValuePair<string, string>("OWTQ", "Inventory Transfer MOR Request Document");

        private KeyValuePair<string, string> GoodsIssueLine = new KeyValuePair<string, string>("IGE1", "Goods Issue Line");
        private KeyValuePair<string, string> GoodsIssueDoc = new KeyValuePair<string, string>("OIGE", "Goods Issue Document");

        private KeyValuePair<string, string> DeliveryLine = new KeyValuePair<string, string>("DLN1", "Delivery Line");
        private KeyValuePair<string, string> DeliveryDoc = new KeyValuePair<string, string>("ODLN", "Delivery Document");

        /// <summary>
        /// Tables starting with "@" are matched literally, prefix included, by the switch in
        /// GetUDFTransactionConfigType.
        /// </summary>
        private KeyValuePair<string, string> PFPickOrderLine = new KeyValuePair<string, string>("@CT_PF_POR1", "PF Pick Order Line");
        private KeyValuePair<string, string> PFPickOrderDoc = new KeyValuePair<string, string>("@CT_PF_OPOR", "PF Pick Order Document");


        private KeyValuePair<string, string> PFPickReceiptLine = new KeyValuePair<string, string>("@CT_PF_PRE1", "PF Pick Receipt Line");
        private KeyValuePair<string, string> PFPickReceiptBatch = new KeyValuePair<string, string>("@CT_PF_PRE2", "PF Pick Receipt Batch Creation");
        private KeyValuePair<string, string> PFPickReceiptDoc = new KeyValuePair<string, string>("@CT_PF_OPRE", "PF Pick Receipt Document");

        /// <summary>
        /// Shares IGN1, OBTN and OIGN with the Goods Receipt pairs. GetUDFTransactionConfigType
        /// resolves to these SAP production types whenever the object code is not "GoodsReceipt",
        /// except for OBTN, which needs "SAPProductionReceipt".
        /// </summary>
        private KeyValuePair<string, string> SAPReceiptFromProductionLine = new KeyValuePair<string, string>("IGN1", "SAP Receipt from Production Line");
        private KeyValuePair<string, string> SAPReceiptFromProductionBatch = new KeyValuePair<string, string>("OBTN", "SAP Receipt from Production Batch Creation");
        private KeyValuePair<string, string> SAPReceiptFromProductionDoc = new KeyValuePair<string, string>("OIGN", "SAP Receipt from Production Document");

        /// <summary>
        /// Shares IGE1 and OIGE with Goods Issue; any object code other than exactly "GoodsIssue"
        /// maps these tables to the SAP issue-for-production types.
        /// </summary>
        private KeyValuePair<string, string> SAPIssueForProductionLine = new KeyValuePair<string, string>("IGE1", "SAP Issue for Production Line");
        private KeyValuePair<string, string> SAPIssueForProductionDoc = new KeyValuePair<string, string>("OIGE", "SAP Issue for Production Document");


        private KeyValuePair<string, string> ReturnLine = new KeyValuePair<string, string>("RDR1", "Return Line");
        private KeyValuePair<string, string> ReturnDoc = new KeyValuePair<string, string>("ORDR", "Return Document");


        private KeyValuePair<string, string> ReturnPOLine = new KeyValuePair<string, string>("RPD1", "Return PO Line");
        private KeyValuePair<string, string> ReturnPODoc = new KeyValuePair<string, string>("ORPD", "Return PO Document");

        private KeyValuePair<string, string> BatchInfo = new KeyValuePair<string, string>("@CT_PF_OABT", "Batch Info");

        private KeyValuePair<string, string> SUInfoHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "SU Info Header");

        /// <summary>
        /// Returns a brand-new instance on every access, so each use runs the constructor again and
        /// rebuilds the config reader and transaction list.
        /// </summary>
        public static UDFConfigReader Manager => new UDFConfigReader();

        /// <summary>
        /// Reader bound to the UDFSQLConfig file path; it is separate from the
        /// CustomConfigReader.Manager that ShowUDFButton consults.
        /// </summary>
        public CustomConfigReaderForFile SQLConfig { get; set; }

        /// <summary>
        /// SQLConfig must be assigned before ListTransaction is used. Both are set here, so a
        /// caller sees a fully populated instance once construction returns.
        /// </summary>
        public UDFConfigReader()
        {
            SQLConfig = new CustomConfigReaderForFile(_fileName);
            // A fresh list per instance. The Add order below fixes the order in which callers
            // enumerate the transactions.
            ListTransaction = new List<KeyValuePair<string, string>>();

            // The pair fields are initialised before the constructor body runs, so each Add
            // receives a fully built KeyValuePair.
            ListTransaction.Add(GPROLine);
            ListTransaction.Add(GPROBatch);
            ListTransaction.Add(GPRODoc);

            ListTransaction.Add(GoodsReceiptLine);
            ListTransaction.Add(GoodsReceiptBatch);
            ListTransaction.Add(GoodsReceiptDoc);

            ListTransaction.Add(StockTransferLine);
            ListTransaction.Add(StockTransferDoc);

            ListTransaction.Add(StockTransferRequestLine);
            ListTransaction.Add(StockTransferRequestDoc);

            ListTransaction.Add(StockTransferMORRequestLine);
            ListTransaction.Add(StockTransferMORRequestDoc);

            ListTransaction.Add(GoodsIssueLine);
            ListTransaction.Add(GoodsIssueDoc);

            ListTransaction.Add(DeliveryLine);
            ListTransaction.Add(DeliveryDoc);

            ListTransaction.Add(PFPickOrderLine);
            ListTransaction.Add(PFPickOrderDoc);

            ListTransaction.Add(PFPickReceiptLine);
            ListTransaction.Add(PFPickReceiptBatch);
            ListTransaction.Add(PFPickReceiptDoc);


            // The issue-for-production pairs are added before the receipt pairs here, while the
            // enum declares receipt first. Enumeration order therefore follows this list, not the
            // enum.
            ListTransaction.Add(SAPIssueForProductionLine);
            ListTransaction.Add(SAPIssueForProductionDoc);

            // Only the Line and Doc pairs of SAP Receipt from Production are added here; the batch
            // pair is declared but is not placed in this list.
            ListTransaction.Add(SAPReceiptFromProductionLine);
            ListTransaction.Add(SAPReceiptFromProductionDoc);

            ListTransaction.Add(ReturnLine);
            ListTransaction.Add(ReturnDoc);

            ListTransaction.Add(ReturnPOLine);
            ListTransaction.Add(ReturnPODoc);

            // BatchInfo and SUInfoHeader close the list; no entry for the dispatch-control table
            // is built here.
            ListTransaction.Add(BatchInfo);

            ListTransaction.Add(SUInfoHeader);
        }

        /// <summary>
        /// Only this class can replace the list reference, but callers can still add or remove
        /// items in the list it returns.
        /// </summary>
        public List<KeyValuePair<string, string>> ListTransaction { get; private set; }

        /// <summary>
        /// Required key for a typed enum value: no separator, so UDFDeliveryDoc becomes
        /// "UDFDeliveryDocRequired".
        /// </summary>
        public string GetConfigTransactionTypeRequired(ConfigTransactionType configTransactionType)
        {
            return configTransactionType.ToString() + "Required";
        }

        /// <summary>
        /// Auto-select key for a typed enum value, joined with an underscore, so UDFDeliveryDoc
        /// becomes "UDFDeliveryDoc_AutoSelect".
        /// </summary>
        public string GetConfigTransactionTypeAutoSelect(ConfigTransactionType configTransactionType)
        {
            return configTransactionType.ToString() + "_AutoSelect";
        }

        /// <summary>
        /// String overload for names already produced by GetUDFTransactionConfigType. The input is
        /// not validated, so an empty string yields just "Required".
        /// </summary>
        public string GetConfigTransactionTypeRequired(string configTransactionType)
        {
            return configTransactionType + "Required";
        }

        /// <summary>
        /// String overload of the auto-select key; given "UDFReturnLine" it returns
        /// "UDFReturnLine_AutoSelect".
        /// </summary>
        public string GetConfigTransactionTypeAutoSelect(string configTransactionType)
        {
            return configTransactionType + "_AutoSelect";
        }

        /// <summary>
        /// Resolves a table name to the matching enum name and returns it as a string. Where a
        /// table is shared, objectCode picks the variant, and the comparison is exact and
        /// case-sensitive. An unknown table returns an empty string, which the Required and
        /// AutoSelect wrappers then extend into bare suffixes.
        /// </summary>
        public string GetUDFTransactionConfigType(string table, string objectCode = "")
        {
            switch (table)
            {
                case "PDN1":
                    return ConfigTransactionType.UDFGPROLine.ToString();

                // Three batch types share OBTN. "GoodsReceipt" selects the Goods Receipt batch,
                // "SAPProductionReceipt" the SAP production batch, and anything else, including an
                // empty code, falls back to UDFGPROBatch.
                case "OBTN":

                    // The IsNullOrEmpty guard keeps a null objectCode from reaching Equals, where
                    // it would throw, and sends it to the fallback branch instead.
                    if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsReceipt"))
                        return ConfigTransactionType.UDFGoodsReceiptBatch.ToString();
                    else if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("SAPProductionReceipt"))
                        return ConfigTransactionType.UDFSAPReceiptFromProductionBatch.ToString();
                    else
                        return ConfigTransactionType.UDFGPROBatch.ToString();
                case "OPDN":

                    return ConfigTransactionType.UDFGPRODoc.ToString();

                case "WTR1":
                    return ConfigTransactionType.UDFStockTransferLine.ToString();

                case "OWTR":
                    return ConfigTransactionType.UDFStockTransferDoc.ToString();

                // ("WTQ1", "MOR") gives "UDFStockTransferMORRequestLine"; ("WTQ1", "mor") fails
                // the case-sensitive Equals and gives "UDFStockTransferRequestLine".
                case "WTQ1":
                    if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("MOR"))
                        return ConfigTransactionType.UDFStockTransferMORRequestLine.ToString();
                    else
                        return ConfigTransactionType.UDFStockTransferRequestLine.ToString();
                case "OWTQ":
                    if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("MOR"))
                        return ConfigTransactionType.UDFStockTransferMORRequestDoc.ToString();
                    else
                        return ConfigTransactionType.UDFStockTransferRequestDoc.ToString();

                // The SAP production type is the default here, so Goods Issue is only chosen when
                // the caller passes "GoodsIssue" exactly.
                case "IGE1":
                    if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsIssue"))
                        return ConfigTransactionType.UDFGoodsIssueLine.ToString();
                    else
                        return ConfigTransactionType.UDFSAPIssueForProductionLine.ToString();


                case "OIGE":
                    if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsIssue"))
                        return ConfigTransactionType.UDFGoodsIssueDoc.ToString();
                    else
                        return ConfigTransactionType.UDFSAPIssueForProductionDoc.ToString();

                case "DLN1":
                    return ConfigTransactionType.UDFDeliveryLine.ToString();

                case "ODLN":
                    return ConfigTransactionType.UDFDeliveryDoc.ToString();

                case "@CT_PF_POR1":
                    return ConfigTransactionType.UDFPFPickOrderLine.ToString();

                case "@CT_PF_OPOR":
                    return ConfigTransactionType.UDFPFPickOrderDoc.ToString();

                case "@CT_PF_PRE1":
                    return ConfigTransactionType.UDFPFPickReceiptLine.ToString();

                case "@CT_PF_OPRE":
                    return ConfigTransactionType.UDFPFPickReceiptDoc.ToString();

                // ("IGN1", "GoodsReceipt") gives "UDFGoodsReceiptLine", while ("IGN1", "") gives
                // "UDFSAPReceiptFromProductionLine".
                case "IGN1":
                    if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsReceipt"))
                        return ConfigTransactionType.UDFGoodsReceiptLine.ToString();
                    else
                        return ConfigTransactionType.UDFSAPReceiptFromProductionLine.ToString();

                case "OIGN":
                    if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsReceipt"))
                        return ConfigTransactionType.UDFGoodsReceiptDoc.ToString();
                    else
                        return ConfigTransactionType.UDFSAPReceiptFromProductionDoc.ToString();

                case "@CT_PF_OABT":
                    return ConfigTransactionType.UDFBatchInfo.ToString();

                case "@CT_PF_PRE2":
                    return ConfigTransactionType.UDFPFPickReceiptBatch.ToString();

                case "@CT_WMS_OSTU":
                    return ConfigTransactionType.UDFSUInfoHeader.ToString();

                // This table has no matching pair field in ListTransaction, but it still resolves
                // to a transaction type here.
                case "@CT_WMS_OVDA":
                    return ConfigTransactionType.UDFDispatchControl.ToString();

                case "RDR1":
                    return ConfigTransactionType.UDFReturnLine.ToString();

                case "ORDR":
                    return ConfigTransactionType.UDFReturnDoc.ToString();


                case "RPD1":
                    return ConfigTransactionType.UDFReturnPOLine.ToString();

                case "ORPD":
                    return ConfigTransactionType.UDFReturnPODoc.ToString();

                // An empty result tells callers the table is not mapped; GetFileUDFNoShow then
                // finds no substring match and also returns an empty string.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Combines table resolution with the Required suffix. ("PDN1") gives
        /// "UDFGPROLineRequired", and an unmapped table gives just "Required".
        /// </summary>
        public string GetUDFTransactionConfigTypeRequired(string table, string objectCode = "")
        {
            return GetUDFTransactionConfigType(table, objectCode) + "Required";
        }
        /// <summary>
        /// Same resolution as above with "_AutoSelect" appended; ("ODLN") gives
        /// "UDFDeliveryDoc_AutoSelect".
        /// </summary>
        public string GetUDFTransactionConfigTypeAutoSelect(string table, string objectCode = "")
        {
            return GetUDFTransactionConfigType(table, objectCode) + "_AutoSelect";
        }

        /// <summary>
        /// Builds the per-UDF SQL key. ("UDFDeliveryLine", "U_X") gives "UDFDeliveryLine_U_X_SQL".
        /// The char '_' is appended as text because the left operand is already a string.
        /// </summary>
        public string GetConfigUDFTypeSQL(string configTransactionType, string nameUDF)
        {
            return configTransactionType + '_' + nameUDF + "_SQL";
        }

        /// <summary>
        /// Chooses the no-show list file from substrings, so branch order matters. "Line" is tested
        /// before "Doc" and both come before the batch checks. Any type that is not PF and contains
        /// "Line" shares "UDFMarketingLine.txt", for example "UDFGoodsIssueLine". Suffixed keys
        /// such as "UDFDeliveryLineRequired" still match. A null argument throws on Contains.
        /// </summary>
        public string GetFileUDFNoShow(string configTransactionType)
        {
            if (configTransactionType.Contains("Line"))
            {
                // The PF pick order and pick receipt lines get their own files, while every other
                // line type falls through to the shared marketing line file.
                if (configTransactionType.Contains("PFPickOrderLine"))
                    return "UDFPFPickOrderLine.txt";
                else if (configTransactionType.Contains("PFPickReceiptLine"))
                    return "UDFPFPickReceiptLine.txt";
                else
                    return "UDFMarketingLine.txt";
            }
            else if (configTransactionType.Contains("Doc"))
            {
                // Doc types follow the same pattern, so "UDFStockTransferMORRequestDoc" resolves
                // to "UDFMarketingDoc.txt".
                if (configTransactionType.Contains("PFPickOrderDoc"))
                    return "UDFPFPickOrderDoc.txt";
                else if (configTransactionType.Contains("PFPickReceiptDoc"))
                    return "UDFPFPickReceiptDoc.txt";
                else
                    return "UDFMarketingDoc.txt";
            }

            else if (configTransactionType.Contains("BatchInfo"))
                return "UDFBatchInfo.txt";

            else if (configTransactionType.Contains("PFPickReceiptBatch"))
                return "UDFPFPickReceiptBatch.txt";

            else if (configTransactionType.Contains("SUInfoHeader"))
                return "UDFSUInfoHeader.txt";

            else if (configTransactionType.Contains("DispatchControl"))
                return "UDFDispatchControl.txt";
            else if (configTransactionType.Contains("GPROBatch") || configTransactionType.Contains("GoodsReceiptBatch")
                || configTransactionType.Contains("SAPReceiptFromProductionBatch"))
                return "UDFBatch.txt";
            else
                return "";
        }

        /// <summary>
        /// Static check for whether a UDF button should appear. When the global UDFEnableUDFManager
        /// flag is off, it returns true for every type. When the flag is on, the button shows only
        /// if the config value stored under the enum name is non-empty.
        /// </summary>
        public static bool ShowUDFButton(ConfigTransactionType configTransactionType)
        {
            // Reads from CustomConfigReader.Manager rather than this class's SQLConfig, so the
            // file at _fileName plays no part in this decision.
            if (CustomConfigReader.Manager.ReadBoolValue("UDFEnableUDFManager"))
            {
                if (!string.IsNullOrEmpty(CustomConfigReader.Manager.ReadValue(configTransactionType.ToString())))
                    return true;
                else
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Returns the raw lines of the no-show file for a transaction type, or an empty list when
        /// the file is absent.
        /// </summary>
        public List<string> GetListNoShowUDF(string transactionConfigTypeUDF)
        {

            List<string> listNoShow = new List<string>();

            // An unmapped type gives an empty file name, so the combined path points at the
            // UDFDataNoShow folder itself. File.Exists returns false for a directory, so the
            // method yields an empty list.
            string fileNoShow = this.GetFileUDFNoShow(transactionConfigTypeUDF);

            // The path is relative to the application directory with forward slashes, unlike
            // _fileName, which sits under CommonApplicationData.
            var pathNoShow = Path.Combine(FileTools.GetApplicationDirectory(), string.Format("CustomConfiguration/UDFDataNoShow/{0}", fileNoShow));

            if (File.Exists(pathNoShow))
            {
                // The using block closes the reader even if ReadLine throws partway through the
                // file.
                using (StreamReader sr = new StreamReader(pathNoShow))
                {
                    while (!sr.EndOfStream)
                    {
                        // Lines are stored as read, without trimming or filtering, so blank lines,
                        // surrounding spaces and duplicates all reach the returned list.
                        string line = sr.ReadLine();
                        listNoShow.Add(line);
                    }
                }
            }
            return listNoShow;
        }

        /// <summary>
        /// Builds the ordered parameters that the SQL for a transaction type may use. The input is
        /// expected to be an enum name string as produced by GetUDFTransactionConfigType. A new
        /// list is returned on every call, and an unmatched name, including suffixed keys or the
        /// dispatch-control type, gives an empty list.
        /// </summary>
        public List<KeyValuePair<string, string>> PrepareListParametersToUseInSQLQuery(string transactionType)
        {
            List<KeyValuePair<string, string>> ListParameters = new List<KeyValuePair<string, string>>();

            switch (transactionType)
            {
                // Each case adds its parameters in a fixed order and returns at once, so a case
                // never falls through into the next. For this line type the order is ItemCode,
                // CardCode, WhsCode, BaseDocEntry, BaseDocLineNum.
                case "UDFGPROLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    return ListParameters;

                // Batch cases add DistNumber right after ItemCode; the goods-receipt batch below
                // uses the same layout but without CardCode.
                case "UDFGPROBatch":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.DistNumber);
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                case "UDFGPRODoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    return ListParameters;

                case "UDFGoodsReceiptLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                case "UDFGoodsReceiptBatch":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.DistNumber);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                case "UDFGoodsReceiptDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                case "UDFStockTransferLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    return ListParameters;

                case "UDFStockTransferDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    return ListParameters;

                case "UDFStockTransferRequestLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                case "UDFStockTransferRequestDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                // MOR lines carry both warehouses through ToWhsCode and reference the MOR document
                // and line instead of a base document.
                case "UDFStockTransferMORRequestLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.ToWhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    return ListParameters;

                case "UDFStockTransferMORRequestDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    return ListParameters;

                case "UDFGoodsIssueLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                case "UDFGoodsIssueDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    return ListParameters;

                // Delivery lines are the only cases that add the pick-list entry and line number,
                // PickAbsEntry and PickLineNum.
                case "UDFDeliveryLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PickLineNum);
                    return ListParameters;

                case "UDFDeliveryDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    return ListParameters;

                case "UDFPFPickOrderLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    return ListParameters;

                case "UDFPFPickOrderDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    return ListParameters;

                // PrinterName is added only for PF pick receipt lines and docs and for SU info
                // headers.
                case "UDFPFPickReceiptLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickReceiptLineNum);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PrinterName);
                    return ListParameters;

                case "UDFPFPickReceiptBatch":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.DistNumber);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickReceiptLineNum);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    return ListParameters;

                case "UDFPFPickReceiptDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PrinterName);
                    return ListParameters;

                case "UDFSAPIssueForProductionLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    return ListParameters;

                case "UDFSAPIssueForProductionDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    return ListParameters;

                // The production receipt cases reuse the SAPIssueForProduction document entry and
                // line parameters, the same ones as the issue cases.
                case "UDFSAPReceiptFromProductionLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    return ListParameters;

                case "UDFSAPReceiptFromProductionBatch":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.DistNumber);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    return ListParameters;

                case "UDFSAPReceiptFromProductionDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    return ListParameters;

                case "UDFReturnLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    return ListParameters;

                case "UDFReturnDoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    return ListParameters;

                case "UDFReturnPOLine":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    return ListParameters;

                case "UDFReturnPODoc":
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.CardCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    return ListParameters;

                // Batch info is keyed by ItemCode and BatchOrSerialAbsEntry and has no warehouse
                // parameter.
                case "UDFBatchInfo":
                    ListParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                    return ListParameters;

                // SUCode is used only by this case.
                case "UDFSUInfoHeader":
                    ListParameters.Add(ExtraFieldSQL.Parameters.SUCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    ListParameters.Add(ExtraFieldSQL.Parameters.PrinterName);
                    return ListParameters;


                // An unrecognised name yields an empty list rather than null, so callers can
                // iterate the result without a null check.
                default:
                    return ListParameters;

            }
        }



    }
}
