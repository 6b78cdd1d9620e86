/*
 * Loads a one-row settings table into typed properties and writes them back through a SAPbobsCOM
 * general service. The constructor stores the connection token and reads the table at once.
 * Reflection over the ConfigurationDataField attribute maps each column name to a property in both
 * directions. Booleans are stored as "Y"/"N" and the receipt evaluation enum as a one-letter code.
 * The date and time formats are read on first use from the company table OADM and then cached.
 * Refresh reads the table again, and two static helpers read single columns without building an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using static CylaLia.Core.DI.Queries.Query;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Configuration
{
    /// <summary>
    /// Holds one snapshot of the settings row for the connection named by the token; values change
    /// only through the setters, Refresh or the constructor's read.
    /// </summary>
    internal class Configuration : IConfiguration
    {
        #region Private fields

        private bool isSapProdMenuEnabled;
        private string batchTemplateCode;
        private string serialNoTemplateCode;
        private string batchQueue;
        /// <summary>
        /// Starts as "" so ShelfTime returns empty rather than null when the column is missing or
        /// the read is skipped.
        /// </summary>
        private string shelfTime = "";
        private string aABPOMth;
        private string oMSOAMth;
        private string licencePlatePrefix;
        private string licencePlateItemGroupCode;
        private string itemsFormula;
        private string coproductsFormula;
        private string scrapFormula;
        private string phantomsFormula;
        private bool isProductTreesSyncEnabled;
        private bool isProdOrderSyncEnabled;
        private string revisionCode;
        private string revisionName;
        private bool isLocSupportForDocsEnabled;
        private bool isBatchSerialSupportForLocEnabled;
        private int mrpCoproductProdOrderSeries;
        private string mrpCoproductProdOrderComponent;
        private int mrpManufacturingOrderSeries;
        private int mrpProductionOrderSeries;
        private int qcResourceGroup;
        private int qcItemGroup;
        private ReceiptEvaluationType recEvalType;
        private int costAccountingDimensionId;
        private int inspectionDays;
        private int expiryWarning;
        private int consumeWarning;
        private bool isExpiry;
        private bool isConsume;
        private bool useTcTotalPrice;
        private bool postResourcesConfirmation;
        private bool postWiPVariance;
        private bool acceptSnapshotIsolation;
        /// <summary>
        /// An empty string here means the time format has not been loaded yet; the TimeFormat
        /// getter queries OADM only while it is empty.
        /// </summary>
        private string timeFormat = string.Empty;
        /// <summary>
        /// An empty string here means the date format has not been loaded yet; the DateFormat
        /// getter queries OADM only while it is empty.
        /// </summary>
        private string dateFormat = string.Empty;


        #endregion


        #region Constructor

        /// <summary>
        /// If the table has no user fields, or does not hold exactly one row, GetConfiguration
        /// returns without error, and the properties keep their defaults.
        /// </summary>
        public Configuration(string token)
        {
            _token = token;
            try
            {
                GetConfiguration();
            }
            catch (Exception ex)
            {
                // The missing-table case is recognised only by the exception message's text
                // prefix; every other failure, including InvalidConfigurationValueException, is
                // rewrapped as ConfigurationReadException below, with the cause kept as the inner
                // exception.
                if (ex.Message.StartsWith("Service Not Found"))
                {
                    throw new NoCT_PF_ConfigException(Translation.GetTranslatedMessage("CT_PF_NoConfigTable"),
                        ex);
                }

                throw new ConfigurationReadException(
                    Translation.GetTranslatedMessage("CT_PF_PFConfigFailed"), ex);
            }
        }

        #endregion


        #region Public properties

        /// <summary>
        /// Set only by the constructor; every query and the general service use it to pick the
        /// connection through ConnectionHolder or QueryManager.
        /// </summary>
        private string _token;

        public string Token
        {
            get { return _token; }
        }

        [ConfigurationDataField("U_EpDateEval")]
        public string EpiryEvaluationType { get; set; }

        [ConfigurationDataField("U_AdvExpDetTmpl")]
        public string EpiryEvaluationTemplate { get; set; }

        /// <summary>
        /// Joins the two formats with a space, so date code "1" and time code "0" give
        /// "dd'/'MM'/'yyyy HH:mm"; the first read can run up to two OADM queries.
        /// </summary>
        public string DateTimeFomrat
        {
            get { return String.Format("{0} {1}", DateFormat, TimeFormat); }
        }

        public string DateFormat
        {
            get
            {
                // GetDateFormat always assigns a non-empty pattern, even for unknown codes, so
                // after one successful query this branch serves every later call.
                if (!string.IsNullOrEmpty(dateFormat))
                {
                    return dateFormat;
                }
                GetDateFormat();
                return dateFormat;
            }
        }

        [ConfigurationDataField("U_RevCode")]
        public string RevisionCode
        {
            get { return revisionCode; }
            set { revisionCode = value; }
        }

        [ConfigurationDataField("U_RevName")]
        public string RevisionName
        {
            get { return revisionName; }
            set { revisionName = value; }
        }

        public string TimeFormat
        {
            get
            {
                // GetTimeFormat always assigns a non-empty pattern, so the query runs at most once
                // per instance unless it throws.
                if (!string.IsNullOrEmpty(timeFormat))
                {
                    return timeFormat;
                }
                GetTimeFormat();
                return timeFormat;
            }
        }

        [ConfigurationDataField("U_DfltProd")]
        public bool IsSapProductionMenuEnabled
        {
            // The getter ignores the stored field and asks the server on every read, using the
            // current user's signature. UpdateConfiguration reads properties by reflection, so the
            // value saved to U_DfltProd is this query result, not the value last given to the
            // setter.
            get
            {
                return CylaLia.Core.DI.Queries.Query.Queries.IsStandardProductionEnabledSettingFromThreeLevels(Token,
                    ConnectionHolder.GetCompany(Token).UserSignature);
            }
            set { isSapProdMenuEnabled = value; }
        }

        [ConfigurationDataField("U_SapDfBS")]
        public string SAPDfltBatchStatus { get; set; }

        [ConfigurationDataField("U_SapDfQCS")]
        public string SAPDfltQCBatchStatus { get; set; }

        [ConfigurationDataField("U_PFDfBS")]
        public string PFDfltBatchStatus { get; set; }

        [ConfigurationDataField("U_PFDfQCS")]
        public string PFDfltQCBatchStatus { get; set; }

        [ConfigurationDataField("U_BatchCreate")]
        public string EnableCreateBatchesOnMOR { get; set; }

        [ConfigurationDataField("U_GenBatchPoint")]
        public string StatusToCreateBatchesOnMOR { get; set; }

        /// <summary>
        /// Like the other string settings, the raw column value is copied as-is on read and written
        /// back unchanged on update.
        /// </summary>
        [ConfigurationDataField("U_BtchTmpl")]
        public string BatchTemplateCode
        {
            get { return batchTemplateCode; }
            set { batchTemplateCode = value; }
        }

        [ConfigurationDataField("U_SrlTmpl")]
        public string SerialNoTemplateCode
        {
            get { return serialNoTemplateCode; }
            set { serialNoTemplateCode = value; }
        }

        [ConfigurationDataField("U_BatchQueue")]
        public string BatchQueue
        {
            get { return batchQueue; }
            set { batchQueue = value; }
        }


        [ConfigurationDataField("U_OMSOAMth")]
        public string OMSOAMth
        {
            get { return oMSOAMth; }
            set { oMSOAMth = value; }
        }

        [ConfigurationDataField("U_AABPOMth")]
        public string AABPOMth
        {
            get { return aABPOMth; }
            set { aABPOMth = value; }
        }

        [ConfigurationDataField("U_DflMatExpr")]
        public string ItemsFormula
        {
            get { return itemsFormula; }
            set { itemsFormula = value; }
        }

        [ConfigurationDataField("U_DflCoPExpr")]
        public string CoproductsFormula
        {
            get { return coproductsFormula; }
            set { coproductsFormula = value; }
        }

        [ConfigurationDataField("U_DflScrExpr")]
        public string ScrapFormula
        {
            get { return scrapFormula; }
            set { scrapFormula = value; }
        }

        [ConfigurationDataField("U_DflPhaExpr")]
        public string PhantomsFormula
        {
            get { return phantomsFormula; }
            set { phantomsFormula = value; }
        }

        /// <summary>
        /// Boolean settings read as false for a null, empty or "N" column and true for any other
        /// value; they are written back as "Y" or "N".
        /// </summary>
        [ConfigurationDataField("U_BomSync")]
        public bool IsProductTreesSynchronizationEnabled
        {
            get { return isProductTreesSyncEnabled; }
            set { isProductTreesSyncEnabled = value; }
        }

        [ConfigurationDataField("U_ProdOrdSync")]
        public bool IsProductionOrdersSynchronizationEnabled
        {
            get { return isProdOrderSyncEnabled; }
            set { isProdOrderSyncEnabled = value; }
        }

        [ConfigurationDataField("U_AutoReceipt")]
        public bool AutoReceiptEnabled { get; set; }

        [ConfigurationDataField("U_AutoIssue")]
        public bool AutoIssueEnabled { get; set; }

        [ConfigurationDataField("U_EnableLoc")]
        public bool IsLocationsSupportForDocumentsEnabled
        {
            get { return isLocSupportForDocsEnabled; }
            set { isLocSupportForDocsEnabled = value; }
        }

        [ConfigurationDataField("U_SaveSnBnForLoc")]
        public bool IsBatchSerialNoSupportForLocationsEnabled
        {
            get { return isBatchSerialSupportForLocEnabled; }
            set { isBatchSerialSupportForLocEnabled = value; }
        }

        /// <summary>
        /// Like every int setting, an empty column value makes the read throw
        /// InvalidConfigurationValueException rather than default to 0, and a non-numeric value
        /// fails in Convert.ToInt32.
        /// </summary>
        [ConfigurationDataField("U_MrpCoProdSeries")]
        public int MrpCoproductProductionOrderSeries
        {
            get { return mrpCoproductProdOrderSeries; }
            set { mrpCoproductProdOrderSeries = value; }
        }

        [ConfigurationDataField("U_MrpCoProdItemCode")]
        public string MrpCoproductProductionOrderComponent
        {
            get { return mrpCoproductProdOrderComponent; }
            set { mrpCoproductProdOrderComponent = value; }
        }

        [ConfigurationDataField("U_MrpMorSeries")]
        public int MrpManufacturingOrderSeries
        {
            get { return mrpManufacturingOrderSeries; }
            set { mrpManufacturingOrderSeries = value; }
        }

        [ConfigurationDataField("U_MrpPrOrdSeries")]
        public int MrpProductionOrderSeries
        {
            get { return mrpProductionOrderSeries; }
            set { mrpProductionOrderSeries = value; }
        }

        [ConfigurationDataField("U_QcRscGrp")]
        public int QcResourceGroupCode
        {
            get { return qcResourceGroup; }
            set { qcResourceGroup = value; }
        }

        [ConfigurationDataField("U_QcItmGrp")]
        public int QcItemGroupCode
        {
            get { return qcItemGroup; }
            set { qcItemGroup = value; }
        }

        [ConfigurationDataField("U_CADimId")]
        public int CostAccountingDimensionId
        {
            get { return costAccountingDimensionId; }
            set { costAccountingDimensionId = value; }
        }

        [ConfigurationDataField("U_InspDays")]
        public int InspectionDays
        {
            get { return inspectionDays; }
            set { inspectionDays = value; }
        }

        [ConfigurationDataField("U_ExpWarn")]
        public int ExpiryWarning
        {
            get { return expiryWarning; }
            set { expiryWarning = value; }
        }

        [ConfigurationDataField("U_ConsWarn")]
        public int ConsumeWarning
        {
            get { return consumeWarning; }
            set { consumeWarning = value; }
        }

        [ConfigurationDataField("U_Expiry")]
        public bool IsExpiry
        {
            get { return isExpiry; }
            set { isExpiry = value; }
        }

        [ConfigurationDataField("U_Consume")]
        public bool IsConsume
        {
            get { return isConsume; }
            set { isConsume = value; }
        }

        [ConfigurationDataField("U_ShelfTime")]
        public string ShelfTime
        {
            get { return shelfTime; }
            set { shelfTime = value; }
        }

        /// <summary>
        /// Kept in the table as one letter: "I" for ItemCosting, "D" for Dynamic, and "C" for
        /// Costing on write; on read, any letter other than "I" or "D" becomes Costing.
        /// </summary>
        [ConfigurationDataField("U_EvalType")]
        public ReceiptEvaluationType ReceiptEvaluationType
        {
            get { return recEvalType; }
            set { recEvalType = value; }
        }

        [ConfigurationDataField("U_UseTCTotalPrice")]
        public bool UseTcTotalPrice
        {
            get { return useTcTotalPrice; }
            set { useTcTotalPrice = value; }
        }

        [ConfigurationDataField("U_PstResConf")]
        public bool PostResourcesConfirmation
        {
            get { return postResourcesConfirmation; }
            set { postResourcesConfirmation = value; }
        }

        [ConfigurationDataField("U_PostWiPVar")]
        public bool PostWiPVariance
        {
            get { return postWiPVariance; }
            set { postWiPVariance = value; }
        }

        [ConfigurationDataField("U_AccSnapIso")]
        public bool AcceptSnapshotIsolation
        {
            get { return acceptSnapshotIsolation; }
            set { acceptSnapshotIsolation = value; }
        }

        [ConfigurationDataField("U_LicServer")]
        public string LicenseServerAddress { get; set; }

        [ConfigurationDataField("U_LicSerPort")]
        public string LicenseServerPort { get; set; }

        [ConfigurationDataField("U_Dflt_YieldFormula")]
        public string Dflt_YieldFormula { get; set; }

        [ConfigurationDataField("U_Dflt_IYieldFormula")]
        public string Dflt_ItemYieldFormula { get; set; }

        [ConfigurationDataField("U_Dflt_CYieldFormula")]
        public string Dflt_CoproductYieldFormula { get; set; }

        [ConfigurationDataField("U_Dflt_SYieldFormula")]
        public string Dflt_ScrapYieldFormula { get; set; }

        #endregion

        /// <summary>
        /// Writes the current property values to the stored row. It first gets the general service
        /// and then the record with Code "1", copies each attributed property into it and saves
        /// with Update. Any failure, including one from the server, surfaces as
        /// ConfigurationUpdateException.
        /// </summary>
        public void UpdateConfiguration()
        {
            try
            {

                var gs = GetGeneralService();

                var data = GetGeneralData(gs);

                // GetProperties returns only public properties, and those without the attribute,
                // such as Token or DateFormat, give a null cdf and are skipped.
                PropertyInfo[] propertyInfos = typeof(Configuration).GetProperties();
                foreach (var pi in propertyInfos)
                {

                    ConfigurationDataField cdf =
                        Attribute.GetCustomAttribute(pi, typeof(ConfigurationDataField)) as ConfigurationDataField;
                    if (cdf != null)
                    {
                        object val = pi.GetValue(this, null);
                        if (pi.PropertyType == typeof(bool))
                        {
                            // Mirrors the read side, which treats anything except null, empty or
                            // "N" as true, so a stored "Y" comes back as true.
                            data.SetProperty(cdf.Name, Convert.ToBoolean(val) ? "Y" : "N");
                        }
                        else if (pi.PropertyType == typeof(int))
                        {
                            // Int, double and string values go to the service unconverted; a
                            // property of any other type with the attribute is not written.
                            data.SetProperty(cdf.Name, val);
                        }
                        else if (pi.PropertyType == typeof(double))
                        {
                            data.SetProperty(cdf.Name, val);
                        }
                        else if (pi.PropertyType == typeof(string))
                        {
                            data.SetProperty(cdf.Name, val);
                        }
                        else if (pi.PropertyType == typeof(ReceiptEvaluationType))
                        {
                            // Uses the backing field through GetEvalString rather than val; they
                            // hold the same value because the property getter returns that field.
                            var valStr = GetEvalString();
                            data.SetProperty(cdf.Name, valStr);
                        }
                    }
                }

                gs.Update(data);
            }
            catch (Exception ex)
            {
                throw new ConfigurationUpdateException(
                    Translation.GetTranslatedMessage("CT_PF_PFConfigUpdateFailed"), ex);
            }
        }

        /// <summary>
        /// Turns recEvalType into its stored letter: Costing to "C", ItemCosting to "I", Dynamic to
        /// "D". Any other enum value gives an empty string, which the read side maps back to
        /// Costing.
        /// </summary>
        private string GetEvalString()
        {
            string retString = string.Empty;

            switch (recEvalType)
            {
                case ReceiptEvaluationType.Costing:
                    retString = "C";
                    break;
                case ReceiptEvaluationType.ItemCosting:
                    retString = "I";
                    break;
                case ReceiptEvaluationType.Dynamic:
                    retString = "D";
                    break;
            }

            return retString;
        }

        /// <summary>
        /// Reads the DateFormat code from OADM and stores a .NET pattern for it in dateFormat. The
        /// slashes are quoted so they stay literal instead of turning into the culture's date
        /// separator. Codes "0" to "6" each have a pattern, and any other code falls back to the
        /// same pattern as "0". Being public, it can be called again to reload the cached value.
        /// </summary>
        public void GetDateFormat()
        {
            QueryManager qm = new QueryManager { SimpleTableName = "OADM" };
            qm.SetSimpleResultFields(new[] { "DateFormat" });
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token))
            {
                switch ((string)rs.Fields.Item("DateFormat").Value)
                {
                    case "0":
                        this.dateFormat = "dd'/'MM'/'yy";
                        break;
                    case "1":
                        this.dateFormat = "dd'/'MM'/'yyyy";
                        break;
                    case "2":
                        this.dateFormat = "MM'/'dd'/'yy";
                        break;
                    case "3":
                        this.dateFormat = "MM'/'dd'/'yyyy";
                        break;
                    case "4":
                        this.dateFormat = "yyyy'/'MM'/'dd";
                        break;
                    case "5":
                        // MMMM yields the full month name of the formatting culture, so this
                        // pattern is the only one whose output length depends on the month and
                        // language.
                        this.dateFormat = "dd'/'MMMM'/'yyyy";
                        break;
                    case "6":
                        this.dateFormat = "yy'/'MM'/'dd";
                        break;
                    default:
                        this.dateFormat = "dd'/'MM'/'yy";
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the TimeFormat code from OADM: "0" gives the 24-hour HH:mm, and "1" gives the
        /// 12-hour h:mmtt, with the AM/PM marker right after the minutes and no space. Any other
        /// code falls back to HH:mm.
        /// </summary>
        private void GetTimeFormat()
        {
            QueryManager qm = new QueryManager { SimpleTableName = "OADM" };
            qm.SetSimpleResultFields(new[] { "TimeFormat" });
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token))
            {
                switch ((string)rs.Fields.Item("TimeFormat").Value)
                {
                    case "0":
                        this.timeFormat = "HH:mm";
                        break;
                    case "1":
                        this.timeFormat = "h:mmtt";
                        break;
                    default:
                        this.timeFormat = "HH:mm";
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the IConfiguration object with the values from the configuration table
        /// </summary>
        private void GetConfiguration()
        {
            // Fetched once here and reused for every column, so the attribute lookup runs per
            // property and not per row.
            PropertyInfo[] propertyInfos = typeof(Configuration).GetProperties();

            // The CUFD check returns before the main select when the table has no user fields
            // defined, so a fresh installation leaves every property at its default instead of
            // failing.
            string query =
                "SELECT DISTINCT \"TableID\" FROM \"CUFD\" where \"TableID\" = '@CT_PF_CONFIG'";
            QueryManager qm = new QueryManager {CommandText = query};
            using (CTRecordset rs = qm.Execute(Token))
            {
                if (rs.RecordCount == 0)
                {
                    return;
                }
            }
            

            // The same QueryManager is reused with new command text; the first recordset has
            // already been disposed by its using block.
            qm.CommandText = "SELECT * FROM \"@CT_PF_CONFIG\"";
            using (CTRecordset rs = qm.Execute(Token))
            {
                // Zero or several rows are treated as no configuration, and the current values are
                // left untouched.
                if (rs.RecordCount == 1)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>();

                    for (int i = 0; i < rs.Fields.Count; i++)
                    {
                        // Keys are the column names returned by SELECT *, and Dictionary.Add
                        // throws if a name appears twice.
                        data.Add(rs.Fields.Item(i).Name, rs.Fields.Item(i).Value);
                    }

                    foreach (var pi in propertyInfos)
                    {
                        ConfigurationDataField cdf =
                            Attribute.GetCustomAttribute(pi, typeof(ConfigurationDataField)) as ConfigurationDataField;
                        // A property whose column is absent from the result keeps its current
                        // value, so after Refresh it may still hold an older value.
                        if (cdf != null && data.ContainsKey(cdf.Name))
                        {
                            // Declared dynamic so that the IsNullOrEmpty and Convert calls below
                            // bind at run time to the column's actual value type.
                            dynamic val = data[cdf.Name];

                            if (pi.PropertyType == typeof(bool))
                            {
                                if (String.IsNullOrEmpty(val) || val.ToString() == "N")
                                {
                                    pi.SetValue(this, false, null);
                                }
                                else
                                {
                                    pi.SetValue(this, true, null);
                                }
                            }
                            else if (pi.PropertyType == typeof(int))
                            {
                                // Here the value is converted to text first, so an empty column is
                                // rejected with the column name in the message before
                                // Convert.ToInt32 can run.
                                if (String.IsNullOrEmpty(val.ToString()))
                                    throw new InvalidConfigurationValueException(String.Format(
                                        Translation.GetTranslatedMessage("CT_PF_InvalidValueForConfigSettings"), cdf.Name));
                                pi.SetValue(this, Convert.ToInt32(val), null);
                            }
                            else if (pi.PropertyType == typeof(double))
                            {
                                if (String.IsNullOrEmpty(val.ToString()))
                                    throw new InvalidConfigurationValueException(String.Format(
                                        Translation.GetTranslatedMessage("CT_PF_InvalidValueForConfigSettings"), cdf.Name));
                                // Parsing with the invariant culture means a text value of "1.5"
                                // reads as one and a half whatever the machine culture is.
                                pi.SetValue(this, Convert.ToDouble(val,
                                    System.Globalization.CultureInfo.InvariantCulture), null);
                            }
                            else if (pi.PropertyType == typeof(string))
                            {
                                pi.SetValue(this, val, null);
                            }
                            else if (pi.PropertyType == typeof(ReceiptEvaluationType))
                            {
                                // The column must hold a string; "I" and "D" pick their types and
                                // any other value, including empty, falls to Costing.
                                string valStr = (string)val;
                                var recValType = ReceiptEvaluationType.Costing;
                                switch (valStr)
                                {
                                    case "I":
                                        recValType = ReceiptEvaluationType.ItemCosting;
                                        break;
                                    case "D":
                                        recValType = ReceiptEvaluationType.Dynamic;
                                        break;
                                    default:
                                        recValType = ReceiptEvaluationType.Costing;
                                        break;
                                }
                                pi.SetValue(this, recValType, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the company's general service named CT_PF_Config for this token's connection;
        /// UpdateConfiguration fetches and saves the row through it.
        /// </summary>
        private GeneralService GetGeneralService()
        {
            return ConnectionHolder.GetCompany(_token).GetCompanyService().GetGeneralService("CT_PF_Config");
        }

        private GeneralData GetGeneralData(GeneralService gs)
        {
            // The DI API returns the parameter object as an interface, so it is cast to
            // GeneralDataParams before its key is set.
            GeneralDataParams generalParams =
                gs.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            generalParams.SetProperty("Code", "1"); //only one record on table
            return gs.GetByParams(generalParams);
        }

        /// <summary>
        /// Static, so callers can read the coproduct item code without loading the whole
        /// configuration; it returns "" when the table has no rows, or else the value from the
        /// recordset's current row.
        /// </summary>
        public static string GetDumbItem(string token)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields("U_MrpCoProdItemCode");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
            {
                return (rs.RecordCount != 0) ? (string)rs.Fields.Item("U_MrpCoProdItemCode").Value : "";
            }
        }

        /// <summary>
        /// Static read of the cost accounting dimension that falls back to 1 when there is no row
        /// or the stored number is zero or negative; for example, 0 gives 1 and 3 gives 3.
        /// </summary>
        public static int GetDimensionNo(string token)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields("U_CADimId");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
            {
                if (rs.RecordCount == 0)
                {
                    return 1;
                }
                else if (rs.Fields.Item("U_CADimId").Value <= 0)
                {
                    return 1;
                }
                else
                {
                    return (int)rs.Fields.Item("U_CADimId").Value;
                }
            }
        }

        /// <summary>
        /// Reads the table again over the current values; unlike the constructor, it lets
        /// exceptions through without rewrapping them, and a missing table or a row count other
        /// than one leaves the previous values in place.
        /// </summary>
        public void Refresh()
        {
            GetConfiguration();
        }
    }

    
}
