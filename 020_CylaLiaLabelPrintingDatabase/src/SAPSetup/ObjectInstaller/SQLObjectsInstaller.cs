/*
 * Installs the label-printing database objects into a SQL Server company database through SAP DI
 * API recordsets, and supplies the SQL Server versions of the SAP script resources. Install walks
 * two streams from the base class, objects first and then views. For each entry it looks up the
 * prefixed name in sys.objects, chooses CREATE or ALTER, fills the [COMPANY] and [OBJECTNAME]
 * placeholders, and runs the text through EXEC(N'...'). Each entry gets its own Recordset, which
 * is handed to ReleaseComObject after the statement. Entries have no error handling of their own,
 * so the first failure stops the install and is rethrown.
 */
using System;
using SAPbobsCOM;
using CylaLia.LabelPrinting.Core;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Database.SAPSetup.ObjectInstaller
{
    /// <summary>
    /// The SQL Server counterpart of the HANA installer: the same stream entries and prefix, but a
    /// different existence query, a CREATE-or-ALTER choice and direct EXEC statements.
    /// </summary>
    public class SQLObjectsInstaller : DBObjectsInstaller
    {
        /// <summary>
        /// Database-type tag returned by GetDBType.
        /// </summary>
        const String DB_TYPE = "SQL";
        /// <summary>
        /// Prepended to each stream key, so key "Labels" becomes CT_LP_Labels; unlike the HANA
        /// lookup, the name is compared without upper-casing.
        /// </summary>
        const String OBJECT_PREFIX = "CT_LP_";

        public SQLObjectsInstaller()
        {

        }

        public override void Install()
        {
            // Shared by both loops and set again for every entry before it is used.
            String operation = String.Empty;
            Recordset oRecordset;

            try
            {
                Dictionary<String, String> DBObjects = GetDBObjectsFromStream();
                foreach (KeyValuePair<String, String> kvp in DBObjects)
                {
                    // A new recordset per entry carries both the existence check and the
                    // statement, and is handed to ReleaseComObject once the statement succeeds.
                    oRecordset = connection.oCompany.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;

                    string objectName = OBJECT_PREFIX + kvp.Key;
                    String procQuery = kvp.Value;
                   
                    // A missing object is created and an existing one is replaced with ALTER, so a
                    // rerun updates definitions instead of skipping them.
                    if (!this.ObjectExists(oRecordset, objectName))
                    { operation = "CREATE"; }
                    else
                    { operation = "ALTER"; }


                    // The company database name goes in bare. Single quotes are doubled because
                    // the text is embedded in the N'...' literal below.
                    this.FormatProcedureForSQL(ref procQuery, connection.oCompany.CompanyDB, objectName);

                    // No space is added after the keyword here, so each object script has to begin
                    // with the whitespace that separates CREATE or ALTER from the object kind. For
                    // example, a text starting with " PROCEDURE [OBJECTNAME]" gives EXEC(N'CREATE
                    // PROCEDURE CT_LP_Labels...').
                    String qry = "EXEC(N'" + operation + procQuery + "')";
                    oRecordset.DoQuery(qry);

                    Core.Tools.Memory.ReleaseComObject(oRecordset);
                }

            }
            catch (Exception e)
            {
                // A failure on any object ends this loop, skips the view section entirely and
                // propagates to the caller.
                throw e;
            }


            //VIEWS
            try
            {
                // Views are processed only after every object statement succeeded, and the same
                // existence check decides between CREATE and ALTER.
                var DbViewsKvpList = GetDBObjectsViewFromStream();

                foreach (var dbViewKvp in DbViewsKvpList)
                {
                   
                    oRecordset = connection.oCompany.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;

                    string objectName = OBJECT_PREFIX + dbViewKvp.Key;
                    String procQuery = dbViewKvp.Value;
                 
                    // Here the keyword carries its own trailing space, so view scripts can start
                    // directly with the object kind.
                    if (!this.ObjectExists(oRecordset, objectName))
                    { operation = "CREATE "; }
                    else
                    { operation = "ALTER "; }


                    // The view formatter doubles quotes because the text is wrapped in
                    // EXEC(N'...').
                    this.FormatProcedureForSQLView(ref procQuery, connection.oCompany.CompanyDB, objectName);

                    // With company DEMO and key Labels this reads EXEC(N'CREATE followed by the
                    // view text, with DEMO and "CT_LP_Labels" in place of the placeholders').
                    String qry = "EXEC(N'" + operation + procQuery + "')";
                    oRecordset.DoQuery(qry);

                    Core.Tools.Memory.ReleaseComObject(oRecordset);
                }

            }
            catch (Exception e)
            {
                // View failures propagate the same way, and views after the failing one are not
                // processed.
                throw e;
            }
           

        }

        /// <summary>
        /// Both placeholders get bare names, so [COMPANY].[OBJECTNAME] with DEMO and CT_LP_Labels
        /// becomes DEMO.CT_LP_Labels. Quote doubling runs last, so single quotes from the
        /// substituted names are doubled as well.
        /// </summary>
        private void FormatProcedureForSQL(ref String str, String company, String objectName)
        {
            str = str.Replace("[COMPANY]", company);
            str = str.Replace("[OBJECTNAME]", objectName);
            str = str.Replace("'", "''");
        }

        /// <summary>
        /// Differs from FormatProcedureForSQL only in double-quoting the object name:
        /// [COMPANY].[OBJECTNAME] becomes DEMO."CT_LP_Labels", and single quotes are still doubled
        /// for the EXEC literal.
        /// </summary>
        private void FormatProcedureForSQLView(ref String str, String company, String objectName)
        {
            str = str.Replace("[COMPANY]", String.Format("{0}", company))
                .Replace("[OBJECTNAME]", String.Format("\"{0}\"", objectName))
                .Replace("'", "''");
        }

        /// <summary>
        /// Filters sys.objects by name alone, with no schema or type condition, so a same-named
        /// object of any kind counts as present and makes Install choose ALTER. Single quotes in
        /// the name are doubled for the literal; a null name passes through the null-conditional
        /// call unchanged. Query errors are rethrown.
        /// </summary>
        private Boolean ObjectExists(Recordset rs, String objectName)
        {
            try
            {
                rs.DoQuery(String.Format("SELECT name FROM sys.objects WHERE name = N'{0}'", objectName?.Replace("'", "''")));

                if (rs.RecordCount == 0)
                    return false;
                else
                    return true;

            }
            catch (Exception e)
            {
                throw e;
            }
        }


        #region Override SAP Objects

        /// <summary>
        /// Reports "SQL" as this installer's database type; the HANA installer reports "HANA".
        /// </summary>
        protected override string GetDBType()
        {
            return DB_TYPE;
        }

        /// <summary>
        /// Each override in this region returns the text stored in the project resources under the
        /// matching SAP_SQL_ name; these getters only look up text and neither format nor execute
        /// it.
        /// </summary>
        public override string SAP_AddDeliveryNote()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddDeliveryNote;
        }

        public override string SAP_UpdateDeliveryNote()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateDeliveryNote;
        }

        public override String SAP_AddGoodsReceiptPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddGoodsReceiptPO;
        }

        public override String SAP_UpdateGoodsReceiptPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateGoodsReceiptPO;
        }

        public override String SAP_AddStockTransfer()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddStockTransfer;
        }
        public override String SAP_UpdateStockTransfer()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateStockTransfer;
        }

        public override String SAP_AddGoodsReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddGoodsReturn;
        }

        public override String SAP_UpdateGoodsReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateGoodsReturn;
        }

        public override String SAP_AddReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddReturn;
        }

        public override String SAP_UpdateReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateReturn;
        }

        public override String SAP_AddStockTransferRequest()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddStockTransferRequest;
        }

        public override String SAP_UpdateStockTransferRequest()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateStockTransferRequest;
        }

        public override String SAP_AddItemMasterData()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddItemMasterData;
        }

        public override String SAP_UpdateItemMasterData()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateItemMasterData;
        }

        public override String SAP_AddAdditionalBatch()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddAdditionalBatch;
        }

        public override String SAP_UpdateAdditionalBatch()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateAdditionalBatch;
        }

        public override String SAP_AddStorageUnit()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddStorageUnit;
        }

        public override String SAP_UpdateStorageUnit()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateStorageUnit;
        }

        public override String SAP_AddGoodsIssue()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddGoodsIssue;
        }

        public override String SAP_UpdateGoodsIssue()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateGoodsIssue;
        }

        public override String SAP_AddGoodsReceipt()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddGoodsReceipt;
        }
        public override String SAP_UpdateGoodsReceipt()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateGoodsReceipt;
        }

        public override String SAP_AddDraftGRPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_AddDraftGRPO;
        }
        public override String SAP_UpdateDraftGRPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_SQL_UpdateDraftGRPO;

        }

        public override string SAP_AddCT_WMS_ITEMINFODETAILS()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_WMS_ITEMINFODETAILS;
        }

        public override string SAP_UpdateCT_WMS_ITEMINFODETAILS()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_WMS_ITEMINFODETAILS;
        }

        public override string SAP_AddCT_WMS_SAPPRODUCTIONRECEIPT()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_WMS_SAPPRODUCTIONRECEIPT;
        }

        public override string SAP_UpdateCT_WMS_SAPPRODUCTIONRECEIPT()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_WMS_SAPPRODUCTIONRECEIPT;
        }

        public override string SAP_AddCT_WMS_BATCHSERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_WMS_BATCHSERIALINFOSAP;
        }

        public override string SAP_UpdateCT_WMS_BATCHSERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_WMS_BATCHSERIALINFOSAP;
        }

        public override string SAP_AddCT_WMS_SERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_WMS_SERIALINFOSAP;
        }

        public override string SAP_UpdateCT_WMS_SERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_WMS_SERIALINFOSAP;
        }

        public override string SAP_UpdateCT_PF_PICKRECEIPT()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_PF_PICKRECEIPT;
        }

        public override string SAP_AddCT_PF_PICKRECEIPT()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_PICKRECEIPT;
        }

        /// <summary>
        /// The resource names for this pair carry the CT_PF_OPERTIMEREC suffix, which the method
        /// names lack.
        /// </summary>
        public override string SAP_UpdateOperTimeRec()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_PF_OPERTIMEREC;
        }

        public override string SAP_AddOperTimeRec()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_OPERTIMEREC;
        }

        /// <summary>
        /// From here the resource names use mixed-case suffixes such as ManufacOrd, OBOMCode,
        /// Resource, Operation, Routing and PickOrder, while the method names are upper case.
        /// </summary>
        public override string SAP_AddCT_PF_MANUFACORD()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_ManufacOrd;
        }

        public override string SAP_UpdateCT_PF_MANUFACORD()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_PF_ManufacOrd;
        }

        public override string SAP_AddCT_PF_OBOMCODE()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_OBOMCode;
        }

        public override string SAP_UpdateCT_PF_OBOMCODE()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_OBOMCode;
        }

        public override string SAP_AddCT_PF_RESOURCE()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_Resource;
        }

        public override string SAP_UpdateCT_PF_RESOURCE()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_PF_Resource;
        }

        public override string SAP_AddCT_PF_OPERATION()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_Operation;
        }

        public override string SAP_UpdateCT_PF_OPERATION()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_PF_Operation;
        }

        public override string SAP_AddCT_PF_ROUTING()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_Routing;
        }

        public override string SAP_UpdateCT_PF_ROUTING()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_PF_Routing;
        }

        public override string SAP_AddCT_PF_PICKORDER()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_PF_PickOrder;
        }

        public override string SAP_UpdateCT_PF_PICKORDER()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_PF_PickOrder;
        }

        /// <summary>
        /// OWOR, OWHS and the remaining getters follow the same pattern: the method name after SAP_
        /// is appended to SAP_SQL_ to form the resource name.
        /// </summary>
        public override string SAP_AddOWOR()
        {
            return Database.Properties.Resources.SAP_SQL_AddOWOR;
        }

        public override string SAP_UpdateOWOR()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateOWOR;
        }

        public override string SAP_AddOWHS()
        {
            return Database.Properties.Resources.SAP_SQL_AddOWHS;
        }

        public override string SAP_UpdateOWHS()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateOWHS;
        }

        public override string SAP_AddCT_WMS_PickAndPack()
        {
            return Database.Properties.Resources.SAP_SQL_AddCT_WMS_PickAndPack;
        }

        public override string SAP_UpdateCT_WMS_PickAndPack()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateCT_WMS_PickAndPack;
        }

        public override string SAP_AddSerialNumberDetailsSAPWindow()
        {
            return Database.Properties.Resources.SAP_SQL_AddSerialNumberDetailsSAPWindow;
        }

        public override string SAP_UpdateSerialNumberDetailsSAPWindow()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateSerialNumberDetailsSAPWindow;
        }

        public override string SAP_AddSAPReceiptFromProduction()
        {
            return Database.Properties.Resources.SAP_SQL_AddSAPReceiptFromProduction;
        }

        public override string SAP_UpdateSAPReceiptFromProduction()
        {
            return Database.Properties.Resources.SAP_SQL_UpdateSAPReceiptFromProduction;
        }

        #endregion
    }
}
