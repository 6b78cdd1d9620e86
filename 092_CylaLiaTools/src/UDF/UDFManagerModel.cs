/*
 * Decides, per user-defined field, whether it is shown, required or auto-selected, and prepares
 * its edit control. The constructor reads the enable flag and the transaction config key, then
 * loads a list of names from the no-show file. When the manager is enabled, it also reads three
 * semicolon lists and builds one UDFModel per name in the list picked by the load type.
 * PrepareEditControlWithSQL uses those models. A field with a configured query becomes a remotely
 * bound control, or is filled directly when a single auto-selected row comes back. Any other field
 * only receives its default value.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CylaLia.Tools.UDF
{
    public class UDFManagerModel
    {

        private WMSConnection Connection { get; set; }
        /// <summary>
        /// Parent and Line supply the values put into a field's query, and Parent's WorkflowID goes
        /// into the data URL.
        /// </summary>
        private BusinessItem Parent { get; set; }
        private SubBusinessItemContainer Line { get; set; }
        private int WMSLineNum { get; set; }
        public string TableName { get; }
        public string ObjectCode { get; }
        public bool Enabled { get; }
        public CustomConfigReader Config { get; set; }
        public UDFConfigReader UDFConfigReader { get; set; }
        public string TransactionConfigType { get; set; }
        public string TransactionConfigTypeRequired { get; set; }
        public string TransactionConfigTypeAutoSelect { get; set; }
        public List<string> ColumnsUDFNoShow { get; set; }
        public List<UDFModel> ListUDFModel { get; set; }
        public string[] SelectedColumnDisplay { get; set; }
        public string[] SelectedColumnsRequired { get; set; }
        public string[] SelectedColumnsAutoSelect { get; set; }


        public UDFManagerModel(UDFTypeLoadModel typeLoadModel, string table, string objectCode, int wmsLineNum, WMSConnection conn, BusinessItem parent, SubBusinessItemContainer line)
        {
            Connection = conn;
            Parent = parent;
            Line = line;
            WMSLineNum = wmsLineNum;

            TableName = table;

            Config = new CustomConfigReader();
            UDFConfigReader = new UDFConfigReader();

            ListUDFModel = new List<UDFModel>();
            ColumnsUDFNoShow = new List<string>();

            Enabled = Config.ReadBoolValue("UDFEnableUDFManager");
            TransactionConfigType = UDFConfigReader.GetUDFTransactionConfigType(table, objectCode);

            // The no-show list is loaded even when the manager is disabled.
            LoadDoShowUDFData(UDFConfigReader.GetFileUDFNoShow(TransactionConfigType));

            // When disabled, the three column arrays stay null and ListUDFModel stays empty, so
            // every field later gets only its default value.
            if (Enabled)
            {
                TransactionConfigTypeRequired = UDFConfigReader.GetUDFTransactionConfigTypeRequired(table, objectCode);
                TransactionConfigTypeAutoSelect = UDFConfigReader.GetUDFTransactionConfigTypeAutoSelect(table, objectCode);
                
                // Each key holds names separated by ';' with empty entries dropped, so
                // "Lot;Color;" gives two names.
                SelectedColumnDisplay = Config.ReadValue(TransactionConfigType).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                SelectedColumnsRequired = Config.ReadValue(TransactionConfigTypeRequired).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                SelectedColumnsAutoSelect = Config.ReadValue(TransactionConfigTypeAutoSelect).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                LoadListModel(typeLoadModel);
            }
        }

        private void LoadDoShowUDFData(string fileNoShowData)
        {
            // A missing file leaves the list empty. Each line is added as read, blank lines
            // included.
            string filePath = Path.Combine(FileTools.GetApplicationDirectory(), $"UDFDataNoShow/{fileNoShowData}");

            if (File.Exists(filePath))
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    while (!sr.EndOfStream)
                    {
                        var ss = sr.ReadLine();
                        ColumnsUDFNoShow.Add(ss);
                    }
                }
            }
        }

        private void LoadListModel(UDFTypeLoadModel typeLoadModel)
        {
            UDFModel m;
            // The list chosen by typeLoadModel decides which fields get a model, and membership in
            // all three lists sets the flags. With Required = [A, B] and Display = [A], loading by
            // Required gives A (shown and required) and B (required only).
            foreach (var columnName in LoadFromSourceDataModel(typeLoadModel))
            {
                m = new UDFModel();
                m.Name = columnName;
                // Contains compares exactly and with case, so a name must be spelled the same in
                // every list.
                m.Display = SelectedColumnDisplay.Contains(columnName);
                m.Required = SelectedColumnsRequired.Contains(columnName);
                m.AutoSelect = SelectedColumnsAutoSelect.Contains(columnName);
                m.SQLQuery = UDFConfigReader.SQLConfig.ReadValue(UDFConfigReader.GetConfigUDFTypeSQL(TransactionConfigType, columnName));
                // Any non-empty query switches on the SQL path.
                m.SQLEnabled = String.IsNullOrEmpty(m.SQLQuery) ? false : true; ;
                ListUDFModel.Add(m);
            }
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubling single quotes keeps a name such as O'Neil inside the N'...' literal as
            // O''Neil. A null value passes through as null.
            return value?.Replace("'", "''");
        }

        private void SetDefaultValueFieldFromSAP(string udfName, BusinessProperty udfProperty, BusinessProperties userFields)
        {
            // A value already present in userFields, matched by name ignoring case, takes priority
            // and no query runs.
            if (userFields != null && userFields.Count(pr => pr.Name.Equals(udfName, StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                udfProperty.Value = userFields[udfName];
                return;
            }

            var tableName = EscapeSqlLiteral(TableName);
            var aliasName = EscapeSqlLiteral(udfName);

            // The stored default is read with the property's type. COALESCE turns a missing
            // default into 0 for Int and Double and into an empty string for every other type.
            switch (udfProperty.DataType)
            {
                case PropertyDataType.Int:
                    var sqlQueryInt = $"SELECT COALESCE(\"Dflt\", 0) FROM \"CUFD\" WHERE \"TableID\" = N'{tableName}' AND \"AliasID\" = N'{aliasName}' ";
                    udfProperty.Value = Connection.ExecuteScalar<int>(sqlQueryInt);
                    return;

                case PropertyDataType.Double:
                    var sqlQueryDouble = $"SELECT COALESCE(\"Dflt\", 0) FROM \"CUFD\" WHERE \"TableID\" = N'{tableName}' AND \"AliasID\" = N'{aliasName}' ";
                    udfProperty.Value = Connection.ExecuteScalar<double>(sqlQueryDouble);
                    return;

                default:
                    var sqlQueryString = $"SELECT COALESCE(\"Dflt\", '') FROM \"CUFD\" WHERE \"TableID\" = N'{tableName}' AND \"AliasID\" = N'{aliasName}' ";
                    udfProperty.Value = Connection.ExecuteScalar<string>(sqlQueryString);
                    return;
            }
        }

        private string[] LoadFromSourceDataModel(UDFTypeLoadModel typeLoadModel)
        {
            switch (typeLoadModel)
            {
                case UDFTypeLoadModel.Display:
                    return SelectedColumnDisplay;
                case UDFTypeLoadModel.Required:
                    return SelectedColumnsRequired;
                case UDFTypeLoadModel.AutoSelect:
                    return SelectedColumnsAutoSelect;
                default:
                    // An unknown load type is logged and yields an empty array, so no models are
                    // built.
                    NLog.LogManager.GetCurrentClassLogger().Error($"LoadFromSourceDataModel empty typeLoadModel");
                    return new string[] { };
            }
        }

        public void PrepareEditControlWithSQL(Item item, string udfName, BusinessProperty udfProperty, BusinessProperties userFields)
        {
            if (Enabled)
            {
                var udfModel = ListUDFModel.FirstOrDefault(prp => prp.Name.Equals(udfName, StringComparison.InvariantCultureIgnoreCase));

                // FirstOrDefault gives null when the field is not in the model list, and such a
                // field only gets its default value.
                if (udfModel != null && udfModel.SQLEnabled)
                {
                    string sqlQuery = SQL.GetSQLQueryWithCustomParameters(udfModel.SQLQuery, Parent, Line);

                    // totalResults is the row count, which decides below between auto-select and
                    // the control type.
                    var _filterList = Connection.ExecuteList(sqlQuery, out var totalResults);

                    // Exactly one row with a FldValue column sets the value and disables the
                    // control, skipping the default. A single row without that column goes on like
                    // any other result.
                    if (udfModel.AutoSelect && totalResults == 1)
                    {
                        if (_filterList.First().Header.Exists(prp => prp.Name.Equals("FldValue", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            udfProperty.Value = _filterList.First().Header["FldValue"];
                            item.Enabled = 0;
                            return;
                        }
                    }

                    // The default is set before the count check, so it is kept even when the query
                    // returns no rows.
                    SetDefaultValueFieldFromSAP(udfName, udfProperty, userFields);

                    if (totalResults == 0)
                        return;

                    // Eight rows or fewer give type 2 and more give type 17: 5 rows give 2, 20
                    // rows give 17.
                    if (totalResults <= 8)
                        item.Type = 2;
                    else
                        item.Type = 17;

                    // Rows of the bound list take the control's own height.
                    item.Specyfic.RowHeight = item.Height;
                    item.Specyfic.Databind.DatasourceId = "Header";
                    item.Specyfic.Databind.Type = "remote";
                    item.Specyfic.Databind.ValueMember = "FldValue";
                    item.Specyfic.Databind.Url = String.Format("api/udf/SQLValues/{0}/{1}/{2}/{3}", TransactionConfigType, udfName, WMSLineNum, Parent.WorkflowID);
                    item.Specyfic.Databind.UrlContent = "Workflow:[{Sequence}].Object";

                    // FldValue is the hidden stored value and Desc the visible text, so the
                    // field's query has to return both columns.
                    item.Specyfic.Databind.DisplayColumns = new DisplayColumn[]{
                        new DisplayColumn(){Alias = "FldValue",ColumnType = DisplayColumnBindType.String, Visible = false, Bounds = "0,0,-1,30" },
                        new DisplayColumn(){Alias = "Desc",ColumnType = DisplayColumnBindType.String, Visible = true, Bounds = "0,0,-1,30" },
                    };
                    
                    return;
                }
            }

            // Reached when the manager is disabled, when the field has no model, or when its model
            // has no query.
            SetDefaultValueFieldFromSAP(udfName, udfProperty, userFields);
        }
    }
}
