/*
 * Turns a table code, optionally narrowed by an object code, into the name of a
 * ConfigTransactionType member. From that name it builds configuration key strings of the form
 * UDFConfigReader<name>Required, _AutoSelect, _ShowInMain or _<udf>_SQL. The same resolved name
 * also feeds two other paths: GetFileUDFNoShow picks a text file under
 * CustomConfiguration/UDFDataNoShow, which GetListNoShowUDF reads line by line, and
 * PrepareListParametersToUseInSQLQuery picks the SQL parameter entries for that transaction.
 * ShowUDFButton is static and reads the connection's custom configuration directly. The only state
 * is each instance's ListTransaction and the static ListWorkingParameters list, so the methods can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using CylaLia.Configuration;
using CylaLia.Connection;
using NLog;
using CylaLia.Tools;
using CylaLia.Base.CustomConfig;

namespace CylaLia.Base.UDF
{
    /// <summary>
    /// Holds no connection or configuration state of its own. Instances differ only in owning
    /// separate copies of ListTransaction, so a fresh instance per call, as Manager creates, gives
    /// the same results as a reused one.
    /// </summary>
    public class UDFConfigReader
    {
        /// <summary>
        /// Builds ListTransaction in a fixed order, grouped by transaction. A caller iterating the
        /// list sees this order, not the declaration order of the fields or of the enum.
        /// </summary>
        public UDFConfigReader()
        {
            // The readonly pair fields are initialized by their field initializers before this
            // constructor body runs, so every Add below receives a filled pair rather than a
            // default one.
            ListTransaction = new List<KeyValuePair<string, string>>();
            // Table codes repeat across entries. OBTN, OSRN, IGN1, OIGN, IGE1, OIGE, WTQ1, OWTQ
            // and @CT_PF_PRE2 each serve several transactions, and @CT_WMS_OSTU appears seven
            // times, so the list cannot be keyed by table code alone; only the label in Value
            // differs between those entries.
            ListTransaction.Add(GPROLine);
            ListTransaction.Add(GPROBatch);
            ListTransaction.Add(GPRODoc);
            ListTransaction.Add(GPROSerial);
            ListTransaction.Add(GPROSUHeader);

            ListTransaction.Add(GoodsReceiptLine);
            ListTransaction.Add(GoodsReceiptBatch);
            ListTransaction.Add(GoodsReceiptSerial);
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
            ListTransaction.Add(DeliverySUHeader);

            ListTransaction.Add(PFPickOrderLine);
            ListTransaction.Add(PFPickOrderDoc);

            ListTransaction.Add(PFPickReceiptLine);
            ListTransaction.Add(PFPickReceiptBatch);
            ListTransaction.Add(PFPickReceiptSerial);

            ListTransaction.Add(PFPickReceiptDoc);

            ListTransaction.Add(SAPIssueForProductionLine);
            ListTransaction.Add(SAPIssueForProductionDoc);

            ListTransaction.Add(SAPReceiptFromProductionBatch);
            ListTransaction.Add(SAPReceiptFromProductionSerial);
            ListTransaction.Add(SAPReceiptFromProductionLine);
            ListTransaction.Add(SAPReceiptFromProductionDoc);

            ListTransaction.Add(StockCountingDoc);
            ListTransaction.Add(StockCountingLine);

            ListTransaction.Add(ReturnLine);
            ListTransaction.Add(ReturnDoc);

            ListTransaction.Add(ReturnPOLine);
            ListTransaction.Add(ReturnPODoc);

            ListTransaction.Add(BatchInfo);

            ListTransaction.Add(SUInfoHeader);
            ListTransaction.Add(SUWizardSUHeader);
            ListTransaction.Add(SUCreationSUHeader);
            ListTransaction.Add(NewSUHeader);
            ListTransaction.Add(SUPickAndPackSUHeader);

            ListTransaction.Add(PickAndPackDoc);
        }

        /// <summary>
        /// Each get constructs a new instance and rebuilds all of ListTransaction. Two reads of
        /// Manager therefore never return the same object, and a change made to one instance's list
        /// is not visible through a later read.
        /// </summary>
        public static UDFConfigReader Manager
        {
            get
            {
                return new UDFConfigReader();
            }
        }

        #region PdnLine
        /// <summary>
        /// Each field pairs a table code (Key) with a display label (Value). Within this class
        /// these fields are read only by the constructor, which copies them into ListTransaction.
        /// </summary>
        readonly KeyValuePair<string, string> GPROLine = new KeyValuePair<string, string>("PDN1", "Goods Receipt PO Line");
        readonly KeyValuePair<string, string> GPROBatch = new KeyValuePair<string, string>("OBTN", "Goods Receipt PO Batch Creation");
        readonly KeyValuePair<string, string> GPRODoc = new KeyValuePair<string, string>("OPDN", "Goods Receipt PO Document");
        readonly KeyValuePair<string, string> GPROSerial = new KeyValuePair<string, string>("OSRN", "Goods Receipt PO Serial Creation");
        readonly KeyValuePair<string, string> GPROSUHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "Goods Receipt PO SU Header");
        #endregion

        #region IgnLine
        readonly KeyValuePair<string, string> GoodsReceiptLine = new KeyValuePair<string, string>("IGN1", "Goods Receipt Line");
        /// <summary>
        /// This entry shares OBTN with the Goods Receipt PO and production receipt batches. In
        /// GetUDFTransactionConfigType it is chosen only when objectCode is exactly "GoodsReceipt";
        /// otherwise OBTN resolves to another transaction.
        /// </summary>
        readonly KeyValuePair<string, string> GoodsReceiptBatch = new KeyValuePair<string, string>("OBTN", "Goods Receipt Batch Creation");
        readonly KeyValuePair<string, string> GoodsReceiptSerial = new KeyValuePair<string, string>("OSRN", "Goods Receipt Serial Creation");
        readonly KeyValuePair<string, string> GoodsReceiptDoc = new KeyValuePair<string, string>("OIGN", "Goods Receipt Document");
        #endregion

        #region StockTransfer
        readonly KeyValuePair<string, string> StockTransferLine = new KeyValuePair<string, string>("WTR1", "Inventory Transfer Line");
        readonly KeyValuePair<string, string> StockTransferDoc = new KeyValuePair<string, string>("OWTR", "Inventory Transfer Document");
        #endregion

        #region StockTransferRequest
        readonly KeyValuePair<string, string> StockTransferRequestLine = new KeyValuePair<string, string>("WTQ1", "Inventory Transfer Request Line");
        readonly KeyValuePair<string, string> StockTransferRequestDoc = new KeyValuePair<string, string>("OWTQ", "Inventory Transfer Request Document");
        #endregion

        #region StockTransferMORRequest
        /// <summary>
        /// MOR requests use the same WTQ1/OWTQ tables as plain transfer requests. Only an
        /// objectCode of "MOR" routes those tables to the MOR types.
        /// </summary>
        readonly KeyValuePair<string, string> StockTransferMORRequestLine = new KeyValuePair<string, string>("WTQ1", "Inventory Transfer MOR Request Line");
        readonly KeyValuePair<string, string> StockTransferMORRequestDoc = new KeyValuePair<string, string>("OWTQ", "Inventory Transfer MOR Request Document");
        #endregion

        #region GoodsIssue
        readonly KeyValuePair<string, string> GoodsIssueLine = new KeyValuePair<string, string>("IGE1", "Goods Issue Line");
        readonly KeyValuePair<string, string> GoodsIssueDoc = new KeyValuePair<string, string>("OIGE", "Goods Issue Document");
        #endregion

        #region Delivery
        readonly KeyValuePair<string, string> DeliveryLine = new KeyValuePair<string, string>("DLN1", "Delivery Line");
        readonly KeyValuePair<string, string> DeliveryDoc = new KeyValuePair<string, string>("ODLN", "Delivery Document");
        readonly KeyValuePair<string, string> DeliverySUHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "Delivery SU Header");
        #endregion


        #region PFPickOrder
        readonly KeyValuePair<string, string> PFPickOrderLine = new KeyValuePair<string, string>("@CT_PF_POR1", "PF Pick Order Line");
        readonly KeyValuePair<string, string> PFPickOrderDoc = new KeyValuePair<string, string>("@CT_PF_OPOR", "PF Pick Order Document");
        #endregion

        #region PFPickReceipt
        readonly KeyValuePair<string, string> PFPickReceiptLine = new KeyValuePair<string, string>("@CT_PF_PRE1", "PF Pick Receipt Line");
        readonly KeyValuePair<string, string> PFPickReceiptBatch = new KeyValuePair<string, string>("@CT_PF_PRE2", "PF Pick Receipt Batch Creation");
        readonly KeyValuePair<string, string> PFPickReceiptSerial = new KeyValuePair<string, string>("@CT_PF_PRE2", "PF Pick Receipt Serial Creation");
        readonly KeyValuePair<string, string> PFPickReceiptDoc = new KeyValuePair<string, string>("@CT_PF_OPRE", "PF Pick Receipt Document");
        #endregion

        #region SAPReceiptFromProduction
        /// <summary>
        /// These tables are the same as Goods Receipt's. For IGN1 and OIGN this transaction is the
        /// fallback whenever objectCode is not "GoodsReceipt". For OBTN and OSRN it is picked only
        /// by objectCode "SAPProductionReceipt".
        /// </summary>
        readonly KeyValuePair<string, string> SAPReceiptFromProductionLine = new KeyValuePair<string, string>("IGN1", "SAP Receipt from Production Line");
        readonly KeyValuePair<string, string> SAPReceiptFromProductionBatch = new KeyValuePair<string, string>("OBTN", "SAP Receipt from Production Batch Creation");
        readonly KeyValuePair<string, string> SAPReceiptFromProductionSerial = new KeyValuePair<string, string>("OSRN", "SAP Receipt from Production Serial Creation");
        readonly KeyValuePair<string, string> SAPReceiptFromProductionDoc = new KeyValuePair<string, string>("OIGN", "SAP Receipt from Production Document");
        #endregion

        #region SAPIssuetForProduction
        /// <summary>
        /// For IGE1 and OIGE this transaction is the fallback whenever objectCode is not exactly
        /// "GoodsIssue".
        /// </summary>
        readonly KeyValuePair<string, string> SAPIssueForProductionLine = new KeyValuePair<string, string>("IGE1", "SAP Issue for Production Line");
        readonly KeyValuePair<string, string> SAPIssueForProductionDoc = new KeyValuePair<string, string>("OIGE", "SAP Issue for Production Document");
        #endregion

        #region Return
        readonly KeyValuePair<string, string> ReturnLine = new KeyValuePair<string, string>("RDR1", "Return Line");
        readonly KeyValuePair<string, string> ReturnDoc = new KeyValuePair<string, string>("ORDR", "Return Document");
        #endregion

        #region ReturnPO
        readonly KeyValuePair<string, string> ReturnPOLine = new KeyValuePair<string, string>("RPD1", "Return PO Line");
        readonly KeyValuePair<string, string> ReturnPODoc = new KeyValuePair<string, string>("ORPD", "Return PO Document");
        #endregion

        #region BatchInfo
        readonly KeyValuePair<string, string> BatchInfo = new KeyValuePair<string, string>("@CT_PF_OABT", "Batch Info");
        #endregion

        #region SUInfo
        readonly KeyValuePair<string, string> SUInfoHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "SU Info Header");
        readonly KeyValuePair<string, string> SUPickAndPackSUHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "SU Pick And Pack SU Header");
        readonly KeyValuePair<string, string> SUCreationSUHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "SU Creation SU Header");
        readonly KeyValuePair<string, string> NewSUHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "New SU Header");
        readonly KeyValuePair<string, string> SUWizardSUHeader = new KeyValuePair<string, string>("@CT_WMS_OSTU", "SU Wizard SU Header");
        #endregion


        #region StockCounting
        readonly KeyValuePair<string, string> StockCountingDoc = new KeyValuePair<string, string>("OINC", "New Stock Counting Document");
        readonly KeyValuePair<string, string> StockCountingLine = new KeyValuePair<string, string>("INC1", "New Stock Counting Line");
        #endregion


        #region PickAndPack
        readonly KeyValuePair<string, string> PickAndPackDoc = new KeyValuePair<string, string>("OPKL", "Pick and Pack Document");
        #endregion

        /// <summary>
        /// Filled only in the constructor. The private setter lets only this class replace the list
        /// reference.
        /// </summary>
        public List<KeyValuePair<string, string>> ListTransaction { get; private set; }
        /// <summary>
        /// Member names, not numbers, drive the string keys. ToString() and nameof yield names such
        /// as "UDFDeliveryLine", which GetUDFTransactionConfigType returns, GetFileUDFNoShow and
        /// PrepareListParametersToUseInSQLQuery match, and the key builders embed. Renaming a
        /// member therefore changes which configuration keys and files are used.
        /// </summary>
        public enum ConfigTransactionType
        {
            /// <summary>
            /// Empty is -1, so UDFGPROLine is 0 and each later member is one more than the one
            /// before it; inserting a member shifts the numeric value of every member after it.
            /// GetUDFTransactionConfigType never returns "Empty": an unknown table yields an empty
            /// string instead.
            /// </summary>
            Empty = -1,
            //Goods Receipt PO            
            UDFGPROLine,                           
            UDFGPROBatch,                          
            UDFGPRODoc,                            
            //GoodsReceipt                         
            UDFGoodsReceiptLine,                   
            UDFGoodsReceiptBatch,                  
            UDFGoodsReceiptDoc,                    
            //StockTransfer                        
            UDFStockTransferLine,                  
            UDFStockTransferDoc,                   
            //StockTransferRequest                 
            UDFStockTransferRequestLine,           
            UDFStockTransferRequestDoc,            
            //StockTransferMORRequest              
            UDFStockTransferMORRequestLine,        
            UDFStockTransferMORRequestDoc,         
            //GoodsIssue                           
            UDFGoodsIssueLine,                     
            UDFGoodsIssueDoc,                      
            //Delivery                              
            UDFDeliveryLine,                       
            UDFDeliveryDoc,                        
            //PFPickOrder                           
            UDFPFPickOrderLine,                    
            UDFPFPickOrderDoc,                     
            //PFPickReceipt                         
            UDFPFPickReceiptLine,                  
            UDFPFPickReceiptBatch,                 
            UDFPFPickReceiptDoc,                   
            //SAPReceiptFromProduction              
            UDFSAPReceiptFromProductionLine,       
            UDFSAPReceiptFromProductionBatch,      
            UDFSAPReceiptFromProductionDoc,        
            //SAPIssueForProduction                 
            UDFSAPIssueForProductionLine,          
            UDFSAPIssueForProductionDoc,           
            //Return                                
            UDFReturnLine,                         
            UDFReturnDoc,                          
            //ReturnPO                              
            UDFReturnPOLine,                       
            UDFReturnPODoc,                        
            //BatchInfo                             
            UDFBatchInfo,                           
            //SUInfo                                
            UDFSUInfoHeader,                       
            //DispatchControl                       
            UDFDispatchControl,

	        //Goods Receipt PO
            UDFGPROSerial,
            //GoodsReceipt      
            UDFGoodsReceiptSerial,
            //PFPickReceipt          
            UDFPFPickReceiptSerial,
            //SAPReceiptFromProduction
            UDFSAPReceiptFromProductionSerial,

            UDFGoodsReceiptPOSUHeader,            

            UDFSUPickAndPackSUHeader,            
            
            UDFDeliverySUHeader,            
            
            UDFSUCreationSUHeader,            
            
            UDFNewSUHeader,
            UDFSUWizardSUHeader,


            //StockCounting
            UDFStockCountingDoc,
            UDFStockCountingLine,

            //Pick and Pack
            UDFPickAndPackDoc,
        }

        /// <summary>
        /// Wraps the member name with the fixed prefix. For example, UDFDeliveryDoc gives
        /// "UDFConfigReaderUDFDeliveryDocRequired", and Empty gives "UDFConfigReaderEmptyRequired".
        /// The Required suffix has no leading underscore, unlike _AutoSelect and _ShowInMain, so a
        /// key written by hand must follow each suffix's own form.
        /// </summary>
        public string GetConfigTransactionTypeRequired(ConfigTransactionType configTransactionType)
        {
            return "UDFConfigReader" + configTransactionType.ToString() + "Required";
        }

        /// <summary>
        /// For example, UDFGPROLine gives "UDFConfigReaderUDFGPROLine_AutoSelect".
        /// </summary>
        public string GetConfigTransactionTypeAutoSelect(ConfigTransactionType configTransactionType)
        {
            return "UDFConfigReader" + configTransactionType.ToString() + "_AutoSelect";
        }

        /// <summary>
        /// This string overload expects an already resolved type name and does no lookup. Passing a
        /// table code such as "PDN1" yields "UDFConfigReaderPDN1Required"; for table codes,
        /// GetUDFTransactionConfigTypeRequired(table, objectCode) does the resolution first.
        /// </summary>
        public string GetConfigTransactionTypeRequired(string configTransactionType)
        {
            return "UDFConfigReader" + configTransactionType + "Required";
        }

        /// <summary>
        /// Like the string Required overload, this does no lookup; the text is used exactly as
        /// passed.
        /// </summary>
        public string GetConfigTransactionTypeAutoSelect(string configTransactionType)
        {
            return "UDFConfigReader" + configTransactionType + "_AutoSelect";
        }

        /// <summary>
        /// Accepts either a table code or a type name. "PDN1" resolves to UDFGPROLine, while
        /// "UDFGPROLine" is not a table, resolves to "" and is used as given, so both produce
        /// "UDFConfigReaderUDFGPROLine_ShowInMain". A one-argument call binds here rather than to
        /// the (table, objectCode) overload, because C# prefers the candidate that needs no default
        /// argument. On this path objectCode is always empty, so "OBTN" becomes UDFGPROBatch.
        /// </summary>
        public string GetUDFTransactionConfigTypeShowInMain(string configTransactionType)
        {
            string resolvedType = GetUDFTransactionConfigType(configTransactionType);
            // The original argument is substituted only when resolution gave null or empty. A text
            // that happens to match a table code is always treated as that table.
            return "UDFConfigReader" + (string.IsNullOrEmpty(resolvedType) ? configTransactionType : resolvedType) + "_ShowInMain";
        }

        /// <summary>
        /// Where several transactions share a table, objectCode chooses between them, and an empty
        /// or unrecognised objectCode falls back to one fixed member per table. Matching of both
        /// arguments is exact and case-sensitive. A null or unknown table reaches the default case
        /// and returns "", which the key builders embed unchanged.
        /// </summary>
        public string GetUDFTransactionConfigType(string table, string objectCode = "")
        {

            switch (table)
            {
                //Goods Receipt PO
                case ("PDN1"):
                    return ConfigTransactionType.UDFGPROLine.ToString();
                // Example traces: objectCode "GoodsReceipt" gives UDFGoodsReceiptBatch,
                // "SAPProductionReceipt" gives UDFSAPReceiptFromProductionBatch, and
                // "PFPickReceipt" gives UDFPFPickReceiptBatch. Empty, null or any other value
                // gives UDFGPROBatch.
                case ("OBTN"):
                    {
                        if (string.IsNullOrEmpty(objectCode))
                            return ConfigTransactionType.UDFGPROBatch.ToString();
                        switch (objectCode)
                        {
                            case ("GoodsReceipt"):
                                return ConfigTransactionType.UDFGoodsReceiptBatch.ToString();
                            case ("SAPProductionReceipt"):
                                return ConfigTransactionType.UDFSAPReceiptFromProductionBatch.ToString();
                            case ("PFPickReceipt"):
                                return ConfigTransactionType.UDFPFPickReceiptBatch.ToString();
                            default:
                                return ConfigTransactionType.UDFGPROBatch.ToString();
                        }
                    }
                case ("OPDN"):
                    return ConfigTransactionType.UDFGPRODoc.ToString();
                //StockTransfer
                case ("WTR1"):
                    return ConfigTransactionType.UDFStockTransferLine.ToString();
                case ("OWTR"):
                    return ConfigTransactionType.UDFStockTransferDoc.ToString();
                //StockTransferRequest
                case ("WTQ1"):
                    {
                        // Only the exact value "MOR" selects the MOR types; "mor", empty or
                        // anything else gives the plain request types. The IsNullOrEmpty test runs
                        // first, so Equals is never called on a null objectCode.
                        if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("MOR"))
                            return ConfigTransactionType.UDFStockTransferMORRequestLine.ToString();
                        return ConfigTransactionType.UDFStockTransferRequestLine.ToString();
                    }
                case ("OWTQ"):
                    {
                        if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("MOR"))
                            return ConfigTransactionType.UDFStockTransferMORRequestDoc.ToString();
                        return ConfigTransactionType.UDFStockTransferRequestDoc.ToString();
                    }
                //GoodsIssue
                case ("IGE1"):
                    {
                        // The explicit match here picks Goods Issue, and the fallback is the
                        // production issue type. A Goods Issue caller that omits objectCode
                        // "GoodsIssue" therefore gets UDFSAPIssueForProductionLine.
                        if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsIssue"))
                            return ConfigTransactionType.UDFGoodsIssueLine.ToString();
                        return ConfigTransactionType.UDFSAPIssueForProductionLine.ToString();
                    }
                case ("OIGE"):
                    {
                        if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsIssue"))
                            return ConfigTransactionType.UDFGoodsIssueDoc.ToString();
                        return ConfigTransactionType.UDFSAPIssueForProductionDoc.ToString();
                    }
                //Delivery
                case ("DLN1"):
                    return ConfigTransactionType.UDFDeliveryLine.ToString();
                case ("ODLN"):
                    return ConfigTransactionType.UDFDeliveryDoc.ToString();
                //PFPickOrder
                case ("@CT_PF_POR1"):
                    return ConfigTransactionType.UDFPFPickOrderLine.ToString();
                case ("@CT_PF_OPOR"):
                    return ConfigTransactionType.UDFPFPickOrderDoc.ToString();
                //PFPickReceipt
                case ("@CT_PF_PRE1"):
                    return ConfigTransactionType.UDFPFPickReceiptLine.ToString();
                case ("@CT_PF_OPRE"):
                    return ConfigTransactionType.UDFPFPickReceiptDoc.ToString();
                //GoodsReceipt-SAPProductionReceipt
                case ("IGN1"):
                    {
                        // As with IGE1, only "GoodsReceipt" selects the Goods Receipt types. Every
                        // other objectCode, including the empty default, resolves to receipt from
                        // production.
                        if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsReceipt"))
                            return ConfigTransactionType.UDFGoodsReceiptLine.ToString();
                        return ConfigTransactionType.UDFSAPReceiptFromProductionLine.ToString();
                    }                
                case "OIGN":
                    {
                        if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("GoodsReceipt"))
                            return ConfigTransactionType.UDFGoodsReceiptDoc.ToString();
                        return ConfigTransactionType.UDFSAPReceiptFromProductionDoc.ToString();
                    }
                //BatchInfo
                case ("@CT_PF_OABT"):
                    return ConfigTransactionType.UDFBatchInfo.ToString();
                //PFPickReceiptBatch
                case ("@CT_PF_PRE2"):
                    {
                        // Serials on this table need "PFReceiptSerial". The "PFPickReceipt" value
                        // used for OBTN and OSRN does not match here and resolves to the batch
                        // type.
                        if (!string.IsNullOrEmpty(objectCode) && objectCode.Equals("PFReceiptSerial"))
                            return ConfigTransactionType.UDFPFPickReceiptSerial.ToString();
                        return ConfigTransactionType.UDFPFPickReceiptBatch.ToString();
                    }          
                //SU
                case ("@CT_WMS_OSTU"):
                    {

                        // An empty objectCode and an unmatched value both resolve to
                        // UDFSUInfoHeader, so only the six listed values reach another header
                        // type.
                        if (string.IsNullOrEmpty(objectCode))
                            return ConfigTransactionType.UDFSUInfoHeader.ToString();
                        switch (objectCode)
                        {
                            case ("GRPO"):
                                return ConfigTransactionType.UDFGoodsReceiptPOSUHeader.ToString();                         
                            case ("Delivery"):
                                return ConfigTransactionType.UDFDeliverySUHeader.ToString();
                            case ("SUInfo"):
                                return ConfigTransactionType.UDFSUInfoHeader.ToString();
                            case ("SUWizard"):
                                return ConfigTransactionType.UDFSUWizardSUHeader.ToString();
                            case ("SUCreation"):
                                return ConfigTransactionType.UDFSUCreationSUHeader.ToString();
                            case ("NewSU"):
                                 return ConfigTransactionType.UDFNewSUHeader.ToString();
                            case ("SUPickAndPack"):
                                return ConfigTransactionType.UDFSUPickAndPackSUHeader.ToString();
                            default:
                                return ConfigTransactionType.UDFSUInfoHeader.ToString();

                        }
                    }


                // This is the only table that resolves to UDFDispatchControl, and it needs no
                // objectCode.
                case ("@CT_WMS_OVDA"):
                    return ConfigTransactionType.UDFDispatchControl.ToString();

                case ("RDR1"):
                    return ConfigTransactionType.UDFReturnLine.ToString();
                case ("ORDR"):
                    return ConfigTransactionType.UDFReturnDoc.ToString();
                case ("RPD1"):
                    return ConfigTransactionType.UDFReturnPOLine.ToString();
                case ("ORPD"):
                    return ConfigTransactionType.UDFReturnPODoc.ToString();
                // Mirrors the OBTN case, with the same three objectCode values, but the serial
                // members are chosen and the fallback is UDFGPROSerial.
                case ("OSRN"):
                    {
                        if (string.IsNullOrEmpty(objectCode))
                            {
                                return ConfigTransactionType.UDFGPROSerial.ToString();
                            }
                            switch (objectCode)
                            {
                                case "GoodsReceipt":
                                    {
                                        return ConfigTransactionType.UDFGoodsReceiptSerial.ToString();
                                    }
                                case ("SAPProductionReceipt"):
                                    {
                                        return ConfigTransactionType.UDFSAPReceiptFromProductionSerial.ToString();
                                    }
                                case ("PFPickReceipt"):
                                    {
                                        return ConfigTransactionType.UDFPFPickReceiptSerial.ToString();
                                    }
                            default:
                                    return ConfigTransactionType.UDFGPROSerial.ToString();
                            }
                    }
                case "OINC":
                    return ConfigTransactionType.UDFStockCountingDoc.ToString();
                case "INC1":
                    return ConfigTransactionType.UDFStockCountingLine.ToString();

                //Pick and Pack
                case "OPKL":
                    return ConfigTransactionType.UDFPickAndPackDoc.ToString();
                // Unknown tables give "" rather than "Empty". Wrapped by the key builders, this
                // produces keys such as "UDFConfigReaderRequired" or "UDFConfigReader_AutoSelect".
                default: return "";
            }
        }

        /// <summary>
        /// Resolves first, then wraps. ("OIGE", "GoodsIssue") gives
        /// "UDFConfigReaderUDFGoodsIssueDocRequired", while ("OIGE") alone gives
        /// "UDFConfigReaderUDFSAPIssueForProductionDocRequired".
        /// </summary>
        public string GetUDFTransactionConfigTypeRequired(string table, string objectCode = "")
        {
            return "UDFConfigReader" + GetUDFTransactionConfigType(table, objectCode) + "Required";
        }

        public string GetUDFTransactionConfigTypeAutoSelect(string table, string objectCode = "")
        {
            return "UDFConfigReader" + GetUDFTransactionConfigType(table, objectCode) + "_AutoSelect";
        }

        /// <summary>
        /// Chosen only when two arguments are passed. Unlike the one-argument overload, an unknown
        /// table is not kept as a fallback, so the key becomes "UDFConfigReader_ShowInMain".
        /// </summary>
        public string GetUDFTransactionConfigTypeShowInMain(string table, string objectCode = "")
        {
            return "UDFConfigReader" + GetUDFTransactionConfigType(table, objectCode) + "_ShowInMain";
        }

        //file where define list of UDFs that should not be shown
        public string GetFileUDFNoShow(string configTransactionType)
        {
            // These are case-sensitive substring tests, tried in order, and the first match wins.
            // Any name containing "Line" is settled in this branch and never reaches the later
            // ones; for example, UDFStockCountingLine gets UDFMarketingLine.txt. The argument must
            // not be null, because Contains is called on it.
            if (configTransactionType.Contains("Line"))
            {
                if (configTransactionType.Contains("PFPickOrderLine"))
                {
                    return "UDFPFPickOrderLine.txt";
                }

                if (configTransactionType.Contains("PFPickReceiptLine"))
                {
                    return "UDFPFPickReceiptLine.txt";
                }


                // All other line types share this file, for example UDFDeliveryLine, UDFGPROLine
                // and UDFStockTransferMORRequestLine.
                return "UDFMarketingLine.txt";

            }
            else if (configTransactionType.Contains("Doc"))
            {
                if (configTransactionType.Contains("PFPickOrderDoc"))
                {
                    return "UDFPFPickOrderDoc.txt";
                }

                if (configTransactionType.Contains("PFPickReceiptDoc"))
                {
                    return "UDFPFPickReceiptDoc.txt";
                }

                // Stock counting documents get their own file. UDFPickAndPackDoc,
                // UDFStockTransferMORRequestDoc and the remaining document types fall through to
                // UDFMarketingDoc.txt.
                if (configTransactionType.Contains("StockCountingDoc"))
                {
                    return "UDFStockCounting.txt";
                }

                return "UDFMarketingDoc.txt";

            }
            else if (configTransactionType.Contains("BatchInfo"))
            {
                return "UDFBatchInfo.txt";
            }
            else if (configTransactionType.Contains("PFPickReceiptBatch"))
            {
                return "UDFPFPickReceiptBatch.txt";
            }
            else if (configTransactionType.Contains("PFPickReceiptSerial"))
            {
                return "UDFPFPickReceiptSerial.txt";
            }
            else if (configTransactionType.Contains("SUInfoHeader") ||
                configTransactionType.Contains("UDFGoodsReceiptPOSUHeader") ||
                configTransactionType.Contains("UDFSUPickAndPackSUHeader") ||
                configTransactionType.Contains("UDFDeliverySUHeader") ||
                configTransactionType.Contains("UDFSUCreationSUHeader") ||
                configTransactionType.Contains("UDFNewSUHeader") ||
                configTransactionType.Contains("UDFSUWizardSUHeader"))
            {
                // All seven SU header variants read the same no-show file.
                return "UDFSUInfoHeader.txt";
            }
            else if (configTransactionType.Contains("DispatchControl"))
            {
                return "UDFDispatchControl.txt";
            }
            else if (configTransactionType.Contains("GPROBatch") ||
                configTransactionType.Contains("GoodsReceiptBatch") ||
                configTransactionType.Contains("SAPReceiptFromProductionBatch"))
            {
                // UDFPFPickReceiptBatch was matched earlier, so only these three batch types reach
                // this branch.
                return "UDFBatch.txt";
            }
            else if (configTransactionType.Contains("GPROSerial") ||
                configTransactionType.Contains("GoodsReceiptSerial") ||
                configTransactionType.Contains("SAPReceiptFromProductionSerial"))
            {
                return "UDFSerial.txt";
            }
            else
            {
                // Unmatched names, including the "" from an unknown table and raw table codes such
                // as "DLN1", get an empty file name. GetListNoShowUDF then points at the folder
                // itself, which File.Exists reports as absent, so it returns an empty list.
                return "";
            }
                        
        }

        /// <summary>
        /// For example, type "UDFDeliveryLine" with UDF name "U_A" gives
        /// "UDFConfigReaderUDFDeliveryLine_U_A_SQL". An underscore separates each part, and neither
        /// argument is checked or resolved.
        /// </summary>
        public string GetConfigUDFTypeSQL(string configTransactionType, string nameUDF)
        {
            return "UDFConfigReader" + configTransactionType + "_" + nameUDF + "_SQL";
        }

        /// <summary>
        /// When "UDFEnableUDFManager" is off, the button is shown for every transaction type. When
        /// it is on, the button is shown only if a non-empty value is stored under the bare member
        /// name, such as "UDFDeliveryLine", without the UDFConfigReader prefix the other keys use.
        /// </summary>
        public static bool ShowUDFButton(WMSConnection conn, UDFConfigReader.ConfigTransactionType configTransactionType)
        {
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("UDFEnableUDFManager"))
            {
                if (!string.IsNullOrEmpty(CustomConfigurationManager.GetReader(conn).ReadValue(configTransactionType.ToString())))
                {
                    return true;
                }
            }
            else
            {
                // With the manager disabled, the type is not consulted at all, so Empty also
                // returns true.
                return true;
            }

            return false;
        }

        //this method reads all data from file for the transaction parameter
        public List<string> GetListNoShowUDF(string transactionConfigTypeUDF)
        {
            //create a list object to load data in the file to this list field
            List<string> ListNoShow = new List<string>();

            // The file choice works on resolved type names such as "UDFDeliveryLine". A table code
            // like "DLN1" contains none of the tested substrings and leads to no file.
            string fileName = GetFileUDFNoShow(transactionConfigTypeUDF);


            // No-show files are looked up under CustomConfiguration/UDFDataNoShow in the
            // application directory.
            string filePath = System.IO.Path.Combine(FileTools.GetApplicationDirectory(), $"CustomConfiguration/UDFDataNoShow/{fileName}");
            // A missing file is not an error; the method returns an empty list, so nothing is
            // hidden.
            if (System.IO.File.Exists(filePath))
            {
                using (var sr = new System.IO.StreamReader(filePath))
                {
                    while (!sr.EndOfStream)
                    {
                        // Each line is added exactly as read, without trimming. Blank lines become
                        // empty entries, surrounding spaces stay part of the name, and duplicates
                        // and file order are kept.
                        var line = sr.ReadLine();
                        ListNoShow.Add(line);
                    }
                }
            }

            // A new list is returned on every call, so callers may change it without affecting
            // later reads.
            return ListNoShow;
        }

        /// <summary>
        /// This is a single static list created once and shared by every instance and caller. Any
        /// change made to it is seen by all of them.
        /// </summary>
        public static List<string> ListWorkingParameters = new List<string>()
        {
            "Id",
            "Table",
            "ObjectCode",
            "StatusName",
            "QCStatusName",
            "DistNumber",
            "SysNumber",
            "ItemCode",
            "WhsCode",
            "ParentWorkflowID",
            "WMSLineNum",
            "PrinterName",
            "WorkflowID",
            "ShowSUOptions",
            "ShowContinueSU",
            "TransactionWMS",
            "CTSPWhsCode",
            "CTSPBinAbsEntry",
            "CTSPBinCode"
        };

        /// <summary>
        /// Always starts with the four base entries, then appends entries for transactionType,
        /// which must be an exact member name as returned by GetUDFTransactionConfigType or
        /// ToString(). "UDFDeliveryLine" gives 4 + 7 = 11 entries, and "UDFPickAndPackDoc" gives 5.
        /// A table code, an empty string or a member without a case here, such as
        /// UDFGoodsReceiptLine or UDFDispatchControl, gives only the four base entries.
        /// </summary>
        public List<KeyValuePair<string, string>> PrepareListParametersToUseInSQLQuery(string transactionType)
        {
            List<KeyValuePair<string, string>> model = new List<KeyValuePair<string, string>>();
            // Base entries are added first, so they always lead the list ahead of the
            // transaction-specific ones.
            AddBaseParameters(model);


            // The case labels use nameof, so they follow enum renames at compile time. The
            // comparison itself is ordinary case-sensitive string equality.
            switch (transactionType)
            {
                // The Goods Receipt PO line and both return line types take the same five entries,
                // ending with the base document entry and line number.
                case nameof(ConfigTransactionType.UDFGPROLine):
                case nameof(ConfigTransactionType.UDFReturnLine):
                case nameof(ConfigTransactionType.UDFReturnPOLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    break;
                // Batch and serial creation for Goods Receipt PO take identical entries, with
                // DistNumber placed right after ItemCode.
                case nameof(ConfigTransactionType.UDFGPROBatch):
                case nameof(ConfigTransactionType.UDFGPROSerial):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    break;
                // The document types drop ItemCode and the base line number from the matching line
                // set and keep CardCode, WhsCode and BaseDocEntry.
                case nameof(ConfigTransactionType.UDFGPRODoc):
                case nameof(ConfigTransactionType.UDFReturnDoc):
                case nameof(ConfigTransactionType.UDFReturnPODoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;
                case nameof(ConfigTransactionType.UDFStockTransferLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    break;
                case nameof(ConfigTransactionType.UDFStockTransferDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;
                case nameof(ConfigTransactionType.UDFStockTransferRequestLine):
                case nameof(ConfigTransactionType.UDFGoodsIssueLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    break;
                case nameof(ConfigTransactionType.UDFStockTransferRequestDoc):
                case nameof(ConfigTransactionType.UDFGoodsIssueDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    break;
                // On top of the plain request line's ItemCode and WhsCode, the MOR line adds
                // ToWhsCode plus the MOR document entry and line number.
                case nameof(ConfigTransactionType.UDFStockTransferMORRequestLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ToWhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorLineNum);
                    break;
                case nameof(ConfigTransactionType.UDFStockTransferMORRequestDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    break;
                // Adds seven entries, 11 with the base, with PickAbsEntry and PickLineNum after
                // the base document entries. The delivery document below keeps only PickAbsEntry.
                case nameof(ConfigTransactionType.UDFDeliveryLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    break;
                case nameof(ConfigTransactionType.UDFDeliveryDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    break;
                // Pick order and pick receipt entries carry both their own document entry and line
                // number and the MOR pair.
                case nameof(ConfigTransactionType.UDFPFPickOrderLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorLineNum);
                    break;
                case nameof(ConfigTransactionType.UDFPFPickOrderDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    break;
                case nameof(ConfigTransactionType.UDFPFPickReceiptLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickReceiptLineNum);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorLineNum);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PrinterName);
                    break;
                // Batch and serial creation on the pick receipt share one set. It is the receipt
                // line's set with DistNumber in place of PrinterName.
                case nameof(ConfigTransactionType.UDFPFPickReceiptBatch):
                case nameof(ConfigTransactionType.UDFPFPickReceiptSerial):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickReceiptLineNum);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorLineNum);
                    break;
                case nameof(ConfigTransactionType.UDFPFPickReceiptDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PrinterName);
                    break;
                // Production receipt batches and serials reuse the SAPIssueForProduction document
                // entry and line number rather than entries named for the receipt.
                case nameof(ConfigTransactionType.UDFSAPReceiptFromProductionBatch):
                case nameof(ConfigTransactionType.UDFSAPReceiptFromProductionSerial):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    break;
                // Issue and receipt production lines take the same four entries, as do their two
                // document types in the next case.
                case nameof(ConfigTransactionType.UDFSAPIssueForProductionLine):
                case nameof(ConfigTransactionType.UDFSAPReceiptFromProductionLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    break;
                case nameof(ConfigTransactionType.UDFSAPIssueForProductionDoc):
                case nameof(ConfigTransactionType.UDFSAPReceiptFromProductionDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    break;
                case nameof(ConfigTransactionType.UDFBatchInfo):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                    break;
                // The SU info header carries PrinterName, while the six other SU header variants
                // below carry BinAbs instead.
                case nameof(ConfigTransactionType.UDFSUInfoHeader):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PrinterName);
                    break;
                case nameof(ConfigTransactionType.UDFGoodsReceiptPOSUHeader):                    
                case nameof(ConfigTransactionType.UDFSUPickAndPackSUHeader):                   
                case nameof(ConfigTransactionType.UDFDeliverySUHeader):
                case nameof(ConfigTransactionType.UDFSUCreationSUHeader):
                case nameof(ConfigTransactionType.UDFNewSUHeader):
                case nameof(ConfigTransactionType.UDFSUWizardSUHeader):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbs);
                    break;
                // Stock counting documents add nothing beyond the four base entries.
                case nameof(ConfigTransactionType.UDFStockCountingDoc):
                    break;
                // The stock counting line is the only case that combines BinAbs, DistNumber and
                // SUCode.
                case nameof(ConfigTransactionType.UDFStockCountingLine):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbs);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    break;
                case nameof(ConfigTransactionType.UDFPickAndPackDoc):
                    model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    break;
                default:

                    break;
            }
            // The list is built fresh on every call, so callers may append to it without affecting
            // later calls.
            return model;
        }

        /// <summary>
        /// Appends in place to the caller's list and creates none of its own. The four entries
        /// always come in this order: UserId, UserNameSAP, UserNameWMS, DeviceId.
        /// </summary>
        private void AddBaseParameters(List<KeyValuePair<string, string>> model)
        {
            model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.UserId);
            model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.UserNameSAP);
            model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.UserNameWMS);
            model.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DeviceId);
        }
    }
}
