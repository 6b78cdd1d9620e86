/*
 * Defines CT_LP_REQUESTS, the table that ErrorLogs and RunParameters both reference through
 * foreign keys on RequestId. Each row is one request keyed by the bigint identity RequestId. It
 * records the requester (Requester, EmpID, UserSign), the target Printer and CompanyDatabase,
 * document, item and warehouse data, and two status columns. The constructor names the table,
 * builds 23 fields and declares only a primary key, because this table has no foreign keys of its
 * own.
 */
using System;
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    /// <summary>
    /// The attribute pairs the version number 1.9 with the name Requests.
    /// </summary>
    [TableVersion("06.10.2019", 1.9, "Requests")]
    [TableInstall(1)]
    public class Requests : Table
    {
        /// <summary>
        /// There are 23 slots for indices 0 to 22; with ReportStatus at index 22 the array is full,
        /// so a new field needs the size raised to 24 before _TableFields[23] can be assigned.
        /// </summary>
        private TableField[] _TableFields = new TableField[23];
        /// <summary>
        /// By position, the columns are RequestId at 0, request data (CompanyDatabase, Printer,
        /// Status, TransactionType, Requester, EmpID, UserSign) at 1 to 7, document, item, quantity
        /// and location data at 8 to 21, and ReportStatus at 22.
        /// </summary>
        public Requests()
        {
            // The name CT_LP_REQUESTS is repeated as TargetTable in the ErrorLogs and
            // RunParameters foreign keys, so changing it here means changing both of those
            // literals as well.
            TableName = "CT_LP_REQUESTS";

            // Status and ReportStatus are nvarchar(2) so that the two-letter code FE fits in
            // ReportStatus, and both default to C, written with its quotes as 'C'. Header is one
            // character for Y or N, and Remarks can hold up to 4000 characters. Weight and
            // Quantity use numeric(16,9), which allows values below 10000000 with nine decimals,
            // so 12.5 is stored as 12.500000000.
            TableFields = new ITableField[]
                                    {
                                    _TableFields[0] = new TableField
                                                      {
                                                          name = "RequestId", 
                                                          type = "bigint",
                                                          identity=true,iskey=true,
                                                          description = "AutoIncremented value as a key"
                                                      },
                                    _TableFields[1] = new TableField
                                                      {
                                                          name = "CompanyDatabase", 
                                                          type = "nvarchar(50)",                                                          
                                                          description = "Company Database"
                                                      },
                                    _TableFields[2] = new TableField
                                                      {
                                                          name = "Printer", 
                                                          type="nvarchar(100)",
                                                          description = "Printer on witch we want to print"
                                                      },
                                    _TableFields[3] = new TableField
                                                      {
                                                          name = "Status", 
                                                          type = "nvarchar(2)",description = "Request status C-Created P-Processing F-Finished P-Printed E-Error",defaultvalue="'C'"},
                                    _TableFields[4] = new TableField
                                                      {name = "TransactionType", 
                                                          type = "nvarchar(50)",
                                                          description = "Transaction Type"
                                                      },                                    
                                    _TableFields[5] = new TableField
                                                      {
                                                          name = "Requester", 
                                                          type = "nvarchar(50)",
                                                          description = "Application Name on witch created this"
                                                      },
                                    _TableFields[6] = new TableField
                                                      {
                                                          name = "EmpID", 
                                                          type = "int",
                                                          description = "Employee ID"
                                                      },
                                    _TableFields[7] = new TableField
                                                      {
                                                          name = "UserSign", 
                                                          type = "int",
                                                          description = "SAP User"
                                                      },
                                    _TableFields[8] = new TableField
                                                      {
                                                          name = "DocumentType", 
                                                          type = "nvarchar(50)",
                                                          description = "Document Type"
                                                      },
                                    _TableFields[9] = new TableField
                                                      {
                                                          name = "DocumentKey", 
                                                          type = "int",
                                                          description = "Document Code"
                                                      },
                                    _TableFields[10] = new TableField
                                                      {
                                                          name = "DocumentSubKey", 
                                                          type = "int",
                                                          description = "Document Sub Key Fex Line Num"
                                                      },
                                    _TableFields[11] = new TableField
                                                      {name = "ItemCode", 
                                                          type = "nvarchar(100)",
                                                          description = "ItemCode"
                                                      },
                                    _TableFields[12] = new TableField
                                                      {name = "Weight", 
                                                          type = "numeric(16,9)",
                                                          description = "Weight"
                                                      },
                                    _TableFields[13] = new TableField
                                                      {name = "DistNumber", 
                                                          type = "nvarchar(50)",
                                                          description = "Weight"
                                                      },
                                    _TableFields[14] = new TableField
                                                      {name = "CardCode",
                                                          type = "nvarchar(20)",
                                                          description = "CardCode"
                                                      },
                                    _TableFields[15] = new TableField
                                                      {name = "DateTime",
                                                          type = "datetime",
                                                          description = "DateTime"
                                                      },                                    
                                    _TableFields[16] = new TableField
                                    {name = "Remarks", type="nvarchar(4000)", description = "Remarks"},
                                    _TableFields[17] = new TableField
                                                      {name = "Quantity", type="numeric(16,9)", description = "Quantity"},
                                    _TableFields[18] = new TableField
                                                      {name = "UoM", type="nvarchar(30)", description = "Unit of Measure"},
                                    _TableFields[19] = new TableField
                                                      {name = "Header", type="nvarchar(1)", description = "Header Y=1, N=0"},
                                    _TableFields[20] = new TableField
                                                      {name = "WhsCode", type="nvarchar(10)", description = "WhsCode"},
                                    _TableFields[21] = new TableField
                                                      {name = "Branch",type="nvarchar(100)", description = "Branch"},
                                    _TableFields[22] = new TableField
                                                       {
                                                           name = "ReportStatus", 
                                                           type = "nvarchar(2)",
                                                           description = "Request status C-Created P-Processing F-Finished-Printed FE-Finished with errors E-Error",
                                                           defaultvalue="'C'"},
                                    
                                    };

            // PrimaryRequests covers RequestId only. As an identity bigint column it gets its
            // values from the database, and those values are what the bigint RequestId columns of
            // ErrorLogs and RunParameters must match under their foreign keys.
            PrimaryKeys.Add(new PrimaryKey("RequestId")
                            {
                                KeyName = "PrimaryRequests"
                            });            
        }
    }
}
