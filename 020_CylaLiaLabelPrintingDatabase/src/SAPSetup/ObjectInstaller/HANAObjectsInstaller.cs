/*
 * Installs the label-printing database objects into a HANA company schema through SAP DI API
 * recordsets, and supplies the HANA versions of the SAP script resources. Install first makes sure
 * a helper procedure, CT_INSTALLPROC, exists; that procedure executes whatever text it is passed.
 * Install then creates each missing object from the first stream by calling the helper with a
 * CREATE statement. Last, it sends ALTER and then CREATE for each view directly. ObjectExists
 * guards the helper and object steps by reading sys.objects, and the two formatters fill the
 * [COMPANY] and [OBJECTNAME] placeholders differently, depending on whether the text ends up
 * inside a quoted literal. Every step shares one Recordset.
 */
using System;
using SAPbobsCOM;
using CylaLia.LabelPrinting.Core;
using System.Collections.Generic;
using System.Globalization;

namespace CylaLia.LabelPrinting.Database.SAPSetup.ObjectInstaller
{
    /// <summary>
    /// Overrides DBObjectsInstaller: Install does the HANA-specific creation, and the region below
    /// maps each SAP script getter to its HANA resource.
    /// </summary>
    public class HANAObjectsInstaller : DBObjectsInstaller
    {
        /// <summary>
        /// Database-type tag returned by GetDBType.
        /// </summary>
        const String DB_TYPE = "HANA";
        /// <summary>
        /// Prepended to every stream key to form the object name, so key "Labels" becomes
        /// "CT_LP_Labels"; that name is both created and looked up in sys.objects, where it is
        /// upper-cased.
        /// </summary>
        const String OBJECT_PREFIX = "CT_LP_";

        public HANAObjectsInstaller()
        {

        }

        public override void Install()
        {
            // One recordset serves every existence check and every statement in this method, so
            // each DoQuery replaces the previous result.
            Recordset oRecordset = connection.oCompany.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
            String qry = string.Empty;
            // The company database name is used as the HANA schema name in every statement below.
            string company = connection.oCompany.CompanyDB;

            try
            {
                // The helper has to exist before the loop, because each object is created by
                // CALLing it. A failure here is not caught locally, so it ends the install through
                // the outer catch. The helper's key is not prefixed, so it is checked as
                // CT_INSTALLPROC.
                if (!this.ObjectExists(oRecordset, company, InstallProcKvP(company).Key)) { oRecordset.DoQuery(InstallProcKvP(company).Value); }

                // Keys are the unprefixed object names and values are the script texts that still
                // contain the [COMPANY] and [OBJECTNAME] placeholders.
                Dictionary<String, String> DBObjects = this.GetDBObjectsFromStream(); 
                foreach (KeyValuePair<String, String> kvp in DBObjects)
                {              
                    String objectName = OBJECT_PREFIX + kvp.Key;
                    // An object that already exists is skipped rather than altered, so a changed
                    // script reaches the database only after the existing object is gone.
                    if (!this.ObjectExists(oRecordset, company, objectName)) {

                        try
                        {
                            String query = kvp.Value;
                            this.FormatProcedureForHANA(ref query, company, objectName);

                            // The formatted text becomes a single-quoted argument to the helper,
                            // which is why FormatProcedureForHANA doubles single quotes; with
                            // company DEMO the call reads CALL "DEMO"."CT_INSTALLPROC"('CREATE '
                            // followed by the formatted text').
                            String execQry = String.Format("CALL \"{0}\".\"CT_INSTALLPROC\"('CREATE {1}')", company, query);

                            oRecordset.DoQuery(execQry);
                        }
                        catch (Exception e)
                        {
                            // A failure for one object is logged, and the loop goes on to the next
                            // entry, so one rejected script does not stop the rest.
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(e.Message);
                            continue;
                        }
                    }
                }

                // Views get no existence check: each one is sent once as ALTER and once as CREATE,
                // and each attempt has its own try block.
                var DbViewsKvpList = GetDBObjectsViewFromStream();

                foreach (var dbViewKvp in DbViewsKvpList)
                {
                    String objectName = OBJECT_PREFIX + dbViewKvp.Key;
                    try
                    {
                        String query = dbViewKvp.Value;
                       
                        // Single quotes are left as they are because this text goes straight to
                        // DoQuery instead of into a string literal, and the company name is
                        // inserted without double quotes.
                        this.FormatProcedureForHANAView(ref query, company, objectName);

                        // The interpolation yields "ALTER " followed by the formatted view text.
                        // If the database rejects it, the error is logged and the CREATE attempt
                        // below still runs.
                        string alterViewQry = $"{"ALTER"} {query}";

                        oRecordset.DoQuery(alterViewQry);
                    }
                    catch (Exception e)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(e.Message);
                    }

                    try
                    {
                        // The template is formatted again from dbViewKvp.Value because the query
                        // variable of the ALTER block is out of scope here.
                        String query = dbViewKvp.Value;

                        this.FormatProcedureForHANAView(ref query, company, objectName);

                        string createViewQry = $"{"CREATE"} {query}";

                        // Runs even after a successful ALTER. If the view is already there the
                        // database refuses the CREATE, and that error only goes to the log.
                        oRecordset.DoQuery(createViewQry);
                    }
                    catch (Exception e)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(e.Message);
                    }
                }

            }
            catch (Exception e)
            {                
                // Anything not caught per entry, such as a failure creating the helper or reading
                // the streams, propagates to the caller.
                throw e;
            }
        }

        /// <summary>
        /// Returns the helper's name and creation text. The procedure takes one nclob argument and
        /// runs it with EXEC, so any statement can be passed in as a string; with company DEMO the
        /// value is CREATE PROCEDURE "DEMO"."CT_INSTALLPROC"(procBody nclob) AS BEGIN EXEC
        /// :procBody; END;.
        /// </summary>
        private KeyValuePair<String, String> InstallProcKvP(String company)
        {
            String key = "CT_INSTALLPROC";
            String value = String.Format(@"CREATE PROCEDURE ""{0}"".""CT_INSTALLPROC""(procBody nclob) AS BEGIN EXEC :procBody; END;", company); ;

            return new KeyValuePair<String, String>(key, value);
        }

        /// <summary>
        /// Returns true when sys.objects has at least one row for the name in the company schema.
        /// The added CURRENT_SCHEMA term means an object is found only when the company schema is
        /// also the session's current schema. The name is upper-cased with the invariant culture
        /// first, so key "Labels" is searched as CT_LP_LABELS. Query errors are rethrown, and the
        /// recordset's earlier result is overwritten.
        /// </summary>
        private Boolean ObjectExists(Recordset rs, String company, String objectName)
        {
            try
            {
                rs.DoQuery(string.Format("SELECT *" 
                                         + " FROM sys.objects "
                                         + " WHERE SCHEMA_NAME = '{0}' AND OBJECT_NAME = N'{1}' AND SCHEMA_NAME = CURRENT_SCHEMA",
                                         EscapeLiteral(company), EscapeLiteral(objectName.ToUpper(CultureInfo.InvariantCulture))));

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

        /// <summary>
        /// Doubles each single quote so the value fits inside a SQL string literal, for example A'B
        /// becomes A''B; a null value stays null because of the null-conditional call.
        /// </summary>
        private static String EscapeLiteral(String value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Replaces the placeholders with double-quoted identifiers, so [COMPANY].[OBJECTNAME] with
        /// DEMO and CT_LP_Labels becomes "DEMO"."CT_LP_Labels". Quote doubling runs last, so any
        /// single quote from the substituted names is doubled too, as the result goes into the
        /// quoted argument of CT_INSTALLPROC.
        /// </summary>
        private void FormatProcedureForHANA(ref String str, String company, String objectName)
        {
            str = str.Replace("[COMPANY]", String.Format("\"{0}\"", company))
                .Replace("[OBJECTNAME]", String.Format("\"{0}\"", objectName))
                .Replace("'", "''");
        }

        /// <summary>
        /// The view variant inserts the company bare and double-quotes only the object name, so
        /// [COMPANY].[OBJECTNAME] becomes DEMO."CT_LP_Labels". Single quotes are not doubled
        /// because the statement is executed as it stands.
        /// </summary>
        private void FormatProcedureForHANAView(ref String str, String company, String objectName)
        {
            str = str.Replace("[COMPANY]", String.Format("{0}", company))
                .Replace("[OBJECTNAME]", String.Format("\"{0}\"", objectName));
        }

        

        #region Override SAP Objects

        /// <summary>
        /// Reports "HANA" as this installer's database type; the SQL Server installer reports
        /// "SQL".
        /// </summary>
        protected override string GetDBType()
        {
            return DB_TYPE;
        }

        /// <summary>
        /// Each override in this region returns the text stored in the project resources under the
        /// matching SAP_HANA_ name; these getters only look up text and neither format nor execute
        /// it.
        /// </summary>
        public override string SAP_AddDeliveryNote()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddDeliveryNote;
        }

        public override string SAP_UpdateDeliveryNote()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateDeliveryNote;
        }

        public override String SAP_AddGoodsReceiptPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddGoodsReceiptPO;
        }

        public override String SAP_UpdateGoodsReceiptPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateGoodsReceiptPO;
        }

        public override String SAP_AddStockTransfer()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddStockTransfer;
        }
        public override String SAP_UpdateStockTransfer()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateStockTransfer;
        }

        public override String SAP_AddGoodsReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddGoodsReturn;
        }

        public override String SAP_UpdateGoodsReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateGoodsReturn;
        }

        public override String SAP_AddReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddReturn;
        }

        public override String SAP_UpdateReturn()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateReturn;
        }

        public override String SAP_AddStockTransferRequest()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddStockTransferRequest;
        }

        public override String SAP_UpdateStockTransferRequest()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateStockTransferRequest;
        }

        public override String SAP_AddItemMasterData()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddItemMasterData;
        }

        public override String SAP_UpdateItemMasterData()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateItemMasterData;
        }

        public override String SAP_AddAdditionalBatch()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddAdditionalBatch;
        }

        public override String SAP_UpdateAdditionalBatch()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateAdditionalBatch;
        }

        public override String SAP_AddStorageUnit()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddStorageUnit;
        }

        public override String SAP_UpdateStorageUnit()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateStorageUnit;
        }

        public override String SAP_AddGoodsIssue()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddGoodsIssue;
        }

        public override String SAP_UpdateGoodsIssue()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateGoodsIssue;
        }

        public override String SAP_AddGoodsReceipt()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddGoodsReceipt;
        }
        public override String SAP_UpdateGoodsReceipt()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateGoodsReceipt;
        }

        public override String SAP_AddDraftGRPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_AddDraftGRPO;
        }
        public override String SAP_UpdateDraftGRPO()
        {
            return global::CylaLia.LabelPrinting.Database.Properties.Resources.SAP_HANA_UpdateDraftGRPO;

        }

        public override string SAP_AddCT_WMS_ITEMINFODETAILS()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_WMS_ITEMINFODETAILS;
        }

        public override string SAP_UpdateCT_WMS_ITEMINFODETAILS()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_WMS_ITEMINFODETAILS;
        }

        public override string SAP_AddCT_WMS_SAPPRODUCTIONRECEIPT()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_WMS_SAPPRODUCTIONRECEIPT;
        }

        public override string SAP_UpdateCT_WMS_SAPPRODUCTIONRECEIPT()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_WMS_SAPPRODUCTIONRECEIPT;
        }

        public override string SAP_AddCT_WMS_BATCHSERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_WMS_BATCHSERIALINFOSAP;
        }

        public override string SAP_UpdateCT_WMS_BATCHSERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_WMS_BATCHSERIALINFOSAP;
        }

        public override string SAP_AddCT_WMS_SERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_WMS_SERIALINFOSAP;
        }

        public override string SAP_UpdateCT_WMS_SERIALINFOSAP()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_WMS_SERIALINFOSAP;
        }

        public override string SAP_UpdateCT_PF_PICKRECEIPT()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_PF_PICKRECEIPT;
        }

        public override string SAP_AddCT_PF_PICKRECEIPT()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_PICKRECEIPT;
        }

        /// <summary>
        /// The resource names for this pair carry the CT_PF_OPERTIMEREC suffix, which the method
        /// names lack.
        /// </summary>
        public override string SAP_UpdateOperTimeRec()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_PF_OPERTIMEREC;
        }

        public override string SAP_AddOperTimeRec()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_OPERTIMEREC;
        }

        /// <summary>
        /// From here the resource names use mixed-case suffixes such as ManufacOrd, OBOMCode,
        /// Resource, Operation, Routing and PickOrder, while the method names are upper case.
        /// </summary>
        public override string SAP_AddCT_PF_MANUFACORD()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_ManufacOrd;
        }

        public override string SAP_UpdateCT_PF_MANUFACORD()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_PF_ManufacOrd;
        }

        public override string SAP_AddCT_PF_OBOMCODE()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_OBOMCode;
        }

        public override string SAP_UpdateCT_PF_OBOMCODE()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_OBOMCode;
        }

        public override string SAP_AddCT_PF_RESOURCE()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_Resource;
        }

        public override string SAP_UpdateCT_PF_RESOURCE()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_PF_Resource;
        }

        public override string SAP_AddCT_PF_OPERATION()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_Operation;
        }

        public override string SAP_UpdateCT_PF_OPERATION()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_PF_Operation;
        }

        public override string SAP_AddCT_PF_ROUTING()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_Routing;
        }

        public override string SAP_UpdateCT_PF_ROUTING()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_PF_Routing;
        }

        public override string SAP_AddCT_PF_PICKORDER()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_PF_PickOrder;
        }

        public override string SAP_UpdateCT_PF_PICKORDER()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_PF_PickOrder;
        }

        /// <summary>
        /// OWOR, OWHS and the remaining getters follow the same pattern: the method name after SAP_
        /// is appended to SAP_HANA_ to form the resource name.
        /// </summary>
        public override string SAP_AddOWOR()
        {
            return Database.Properties.Resources.SAP_HANA_AddOWOR;
        }

        public override string SAP_UpdateOWOR()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateOWOR;
        }

        public override string SAP_AddOWHS()
        {
            return Database.Properties.Resources.SAP_HANA_AddOWHS;
        }

        public override string SAP_UpdateOWHS()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateOWHS;
        }

        public override string SAP_AddCT_WMS_PickAndPack()
        {
            return Database.Properties.Resources.SAP_HANA_AddCT_WMS_PickAndPack;
        }

        public override string SAP_UpdateCT_WMS_PickAndPack()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateCT_WMS_PickAndPack;
        }

        public override string SAP_AddSerialNumberDetailsSAPWindow()
        {
            return Database.Properties.Resources.SAP_HANA_AddSerialNumberDetailsSAPWindow;
        }

        public override string SAP_UpdateSerialNumberDetailsSAPWindow()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateSerialNumberDetailsSAPWindow;
        }

        public override string SAP_AddSAPReceiptFromProduction()
        {
            return Database.Properties.Resources.SAP_HANA_AddSAPReceiptFromProduction;
        }

        public override string SAP_UpdateSAPReceiptFromProduction()
        {
            return Database.Properties.Resources.SAP_HANA_UpdateSAPReceiptFromProduction;
        }

        #endregion

    }
}
