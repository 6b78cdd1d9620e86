/*
 * Decides how each user-defined field of one document line is shown and filled in a UI item. The
 * constructor reads an enable flag and derives config keys from the table and object code. It also
 * loads a file of names into ColumnsUDFNoShow. When enabled, it reads four semicolon lists of
 * field names and builds one UDFModel per name in the list chosen by typeLoadModel, with an
 * optional per-field SQL query. PrepareEditControlWithSQL then uses those models. A field with a
 * query either gets its value auto-selected from a single row, or becomes a ComboBox bound to a
 * remote value list. Other fields take their value from the given user fields or the default
 * stored in CUFD.
 */
using System.Collections.Generic;
using System.IO;
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.UDF;
using CylaLia.Base.CustomConfig;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using System.Linq;
using System;
using CylaLia.Tools;
using CylaLia.Tools.SQL;
using System.Net.Http;
using NLog;

namespace CylaLia.Base.UDF
{
  public  class UDFManagerModel
    {
        public ICustomConfigReaderDB Config { get; set; }
      public UDFConfigReader UDFConfigReader { get; set; }
        /// <summary>
        /// This key is also passed to find the no-show file, to build each field's SQL config key
        /// and to form the value-list URL.
        /// </summary>
        public string TransactionConfigType { get; set; }
        public string TransactionConfigTypeRequired { get; set; }
        public string TransactionConfigTypeAutoSelect { get; set; }
        public string TransactionConfigTypeShowInMain { get; set; }

        /// <summary>
        /// Holds one entry per line of the no-show file, blank lines included.
        /// </summary>
        public List<string> ColumnsUDFNoShow { get; set; }
        /// <summary>
        /// Stays empty when the manager is disabled, because LoadListModel only runs when Enabled
        /// is true.
        /// </summary>
        public List<UDFModel> ListUDFModel { get; set; }
        /// <summary>
        /// These four arrays are set only when Enabled is true and are null otherwise.
        /// </summary>
        public string[] SelectedColumnDisplay { get; set; }
        public string[] SelectedColumnsRequired { get; set; }
        public string[] SelectedColumnsAutoSelect { get; set; }
        public string[] SelectedColumnsShowInMain { get; set; }
        public string TableName { get; }
        public string ObjectCode { get; }

        WMSConnection Connection { get; set; }
        BusinessItem Parent { get; set; }
        SubBusinessItemContainer Line { get; set; }

        int WMSLineNum { get; set; }

        public bool Enabled { get; }

        public UDFManagerModel(UDFTypeLoadModel typeLoadModel, 
                                string table, 
                                string objectCode, 
                                int wmsLineNum, 
                                WMSConnection conn, 
                                BusinessItem parent,
                                SubBusinessItemContainer line)
        {
            Connection = conn;
            Parent = parent;
            Line = line;
            WMSLineNum = wmsLineNum;
            TableName = table;
            Config = CustomConfigurationManager.GetReader(conn);
            UDFConfigReader = new UDFConfigReader();
            ListUDFModel = new List<UDFModel>();
            ColumnsUDFNoShow = new List<string>();

            Enabled = Config.ReadBoolValue("UDFEnableUDFManager");

            // This key is computed whether or not the manager is enabled, because the no-show file
            // name is derived from it.
            TransactionConfigType = UDFConfigReader.GetUDFTransactionConfigType(table, objectCode);

            // The no-show file is loaded even when the manager is disabled.
            LoadDoShowUDFData(UDFConfigReader.GetFileUDFNoShow(TransactionConfigType));

            if (Enabled)
            {
                TransactionConfigTypeRequired = UDFConfigReader.GetUDFTransactionConfigTypeRequired(table, objectCode);
                TransactionConfigTypeAutoSelect = UDFConfigReader.GetUDFTransactionConfigTypeAutoSelect(table, objectCode);
                TransactionConfigTypeShowInMain = UDFConfigReader.GetUDFTransactionConfigTypeShowInMain(table, objectCode);

                // Each list is split on ';' with empty entries dropped, so "A;;B" gives ["A","B"].
                SelectedColumnDisplay = Config.ReadValue(TransactionConfigType).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                SelectedColumnsRequired = Config.ReadValue(TransactionConfigTypeRequired).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                SelectedColumnsAutoSelect = Config.ReadValue(TransactionConfigTypeAutoSelect).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                SelectedColumnsShowInMain = Config.ReadValue(TransactionConfigTypeShowInMain).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                // This call must follow the four assignments above: LoadFromSourceDataModel
                // returns one of those arrays, and LoadListModel tests membership in three of
                // them.
                LoadListModel(typeLoadModel);
            }
        }

        void LoadDoShowUDFData(string fileNoShowData)
        {
            // The file is looked up under WMSSettings\UDFDataNoShow in the application directory;
            // a missing file leaves the list empty.
            string filePath = Path.Combine(FileTools.GetApplicationDirectory(), string.Format("WMSSettings\\UDFDataNoShow\\{0}", fileNoShowData));
            if (System.IO.File.Exists(filePath))
            {
                using (StreamReader file = new StreamReader(filePath))
                {
                    while (!file.EndOfStream)
                    {
                        var r = file.ReadLine();
                        ColumnsUDFNoShow.Add(r);
                    }
                }
            }
        }

        void LoadListModel(UDFTypeLoadModel typeLoadModel)
        {
            UDFModel udfModel;

            var tabUDF = LoadFromSourceDataModel(typeLoadModel);

            foreach (var udfName in tabUDF)
            {
                udfModel = new UDFModel();
                udfModel.Name = udfName;
                // Contains on a string array compares with case, so "batch" does not match "Batch"
                // here.
                udfModel.Display = SelectedColumnDisplay.Contains(udfName);
                udfModel.Required = SelectedColumnsRequired.Contains(udfName);
                udfModel.AutoSelect = SelectedColumnsAutoSelect.Contains(udfName);
                // Each field has its own SQL config key; an empty or null value turns SQLEnabled
                // off.
                udfModel.SQLQuery = CustomConfigurationManager.GetReader(Connection).ReadValue(UDFConfigReader.GetConfigUDFTypeSQL(TransactionConfigType, udfName));
                udfModel.SQLEnabled = !string.IsNullOrEmpty(udfModel.SQLQuery);

                ListUDFModel.Add(udfModel);
            }
        }

        static string EscapeSqlLiteral(string value)
        {
            // Doubling single quotes keeps the name inside the N'...' literal, so O'X becomes
            // O''X; null stays null.
            return value?.Replace("'", "''");
        }

        public void SetDefaultValueFieldFromSAP(string udfName, BusinessProperty udfProperty, BusinessProperties userFields)
        {
            // A value already present in the given user fields, matched by name without regard to
            // case, wins over the database default.
            if (userFields != null && userFields.Count(pr => pr.Name.Equals(udfName,StringComparison.InvariantCultureIgnoreCase))>0)
            {
                udfProperty.Value = userFields[udfName];
                return;
            }
            string tableLiteral = EscapeSqlLiteral(TableName);
            string udfLiteral = EscapeSqlLiteral(udfName);
            // The default is read from CUFD by table and alias. For numeric types NULLIF turns an
            // empty Dflt into NULL and COALESCE turns NULL into 0, so "" gives 0.
            switch (udfProperty.DataType)
            {
                case PropertyDataType.BOInt:
                    {
                        string queryDefaultUDFNumber = string.Format("SELECT COALESCE(NULLIF(\"Dflt\", ''), 0) FROM \"CUFD\" WHERE \"TableID\" = N'{0}' AND \"AliasID\" = N'{1}' ", tableLiteral, udfLiteral);
                        udfProperty.Value = Connection.ExecuteScalar<int>(queryDefaultUDFNumber);
                        return;
                    }
                case PropertyDataType.BODouble:
                    {
                        string queryDefaultUDFFloat = string.Format("SELECT COALESCE(NULLIF(\"Dflt\", ''), 0) FROM \"CUFD\" WHERE \"TableID\" = N'{0}' AND \"AliasID\" = N'{1}' ", tableLiteral, udfLiteral);
                        udfProperty.Value = Connection.ExecuteScalar<double>(queryDefaultUDFFloat);
                        return;
                    }
                default:
                    {
                        // For text fields a NULL default becomes an empty string.
                        string queryDefaultUDFAlphaNumeric = string.Format("SELECT COALESCE(\"Dflt\", '') FROM \"CUFD\" WHERE \"TableID\" = N'{0}' AND \"AliasID\" = N'{1}' ", tableLiteral, udfLiteral);
                        udfProperty.Value = Connection.ExecuteScalar<string>(queryDefaultUDFAlphaNumeric);
                        return;
                    }
            }
         
        }

        string[] LoadFromSourceDataModel(UDFTypeLoadModel typeLoadModel)
        {
            switch (typeLoadModel)
            {
                case UDFTypeLoadModel.Display:
                    return SelectedColumnDisplay;
                case UDFTypeLoadModel.Required:
                    return SelectedColumnsRequired;
                case UDFTypeLoadModel.AutoSelect:
                    return SelectedColumnsAutoSelect;

                // Any other value is logged as an error and gives an empty array, which produces
                // no models.
                default:
                    NLog.LogManager.GetCurrentClassLogger().Error("LoadFromSourceDataModel empty typeLoadModel");
                    return new string[0];
            }


        }


        public void PrepareEditControlWithSQL(HttpRequestMessage request, WMSConnection conn, Item item, string udfName, BusinessProperty udfProperty, BusinessProperties userFields)
        {
            // When disabled, the field skips straight to its default value at the end.
            if (Enabled)
            {
                // An unknown name gives null, and such a field only gets its default value.
                UDFModel udf = ListUDFModel.FirstOrDefault(prp => prp.Name.Equals(udfName, StringComparison.InvariantCultureIgnoreCase));

                if (udf != null && udf.SQLEnabled)
                {
                   
                    var subqueryProcessComplex = SQLTools.Manager.GetSQLQuery(conn, udf.SQLQuery,Parent ,null, Line,userFields, request);
                    var subQueryResult = this.Connection.ExecuteList(subqueryProcessComplex, out int recordCount);

                    // Example: with AutoSelect on and a query returning exactly one row that has a
                    // FldValue column, that value is copied in and the item is disabled with
                    // Enabled = 0.
                    if (udf.AutoSelect && recordCount == 1)
                    {
                        if (subQueryResult.First().Header.Exists(prp => prp.Name.Equals("FldValue", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            // Line can be null; then only the property receives the value.
                            if (Line != null)
                            {
                                Line.UserFields[udfProperty.Name] = subQueryResult.First().Header["FldValue"];
                            }
                            udfProperty.Value = subQueryResult.First().Header["FldValue"];
                            item.Enabled = 0;
                            return;
                        }
                    }

                    // The default is assigned before the row count is checked, so the ComboBox
                    // also starts with a value.
                    SetDefaultValueFieldFromSAP(udfName, udfProperty,userFields);

                    // With no rows the item stays a plain field holding the default.
                    if (recordCount == 0)
                    {
                        return;
                    }

                    

                    // The client (ControlFactory) renders a value list as a ComboBox (item type 2) whatever its
                    // length; it has no option group.
                    item.Type = 2;
                    item.Specyfic.RowHeight = item.Height;
                    item.Specyfic.Databind.DatasourceId = "Header";
                    item.Specyfic.Databind.Type = "remote";
                    item.Specyfic.Databind.ValueMember = "FldValue";

                    // The URL carries the transaction key, field name, line number and workflow
                    // ID, so the endpoint can rerun the same query; Parent must be non-null here.
                    item.Specyfic.Databind.Url = string.Format(string.Format("api/udf/SQLValues/{0}/{1}/{2}/{3}", TransactionConfigType, udfName, WMSLineNum, Parent.WorkflowID));
                    item.Specyfic.Databind.UrlContent = "Workflow:[{Sequence}].Object";
                    // FldValue is the hidden value member and Desc is the visible text, so the
                    // query is expected to return both columns.
                    item.Specyfic.Databind.DisplayColumns = new DisplayColumn[] {
                                                        new DisplayColumn(){Alias="FldValue",ColumnType=0,Visible=false,Bounds="0,0,-1,30"},
                                                        new DisplayColumn(){Alias="Desc",ColumnType=0,Visible=true,Bounds="0,0,-1,30"}
                                                        };

                    return ;
                }
            }

            // This is reached when the manager is disabled, the field is unknown, or the field has
            // no SQL.
            SetDefaultValueFieldFromSAP(udfName, udfProperty,userFields);
        }



    }
}
