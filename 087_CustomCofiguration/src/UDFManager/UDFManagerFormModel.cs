using System;
using System.Collections.Generic;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.UDF;
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;

namespace CustomCofiguration.UDFManager
{
    /// <summary>
    /// The UDF manager form's state for one table: the configuration keys of its transaction type,
    /// the saved display/required/auto-select/show-in-main lists, the hidden fields, and the writer
    /// the form saves through.
    /// </summary>
    public class UDFManagerFormModel
    {
        public ICustomConfigReaderDB Config { get; }
        public ICustomConfigWriterDB ConfigWriter { get; }
        public UDFConfigReader UDFConfigReader { get; }
        public string TableName { get; }
        public string ObjectCode { get; }
        public string TransactionConfigType { get; }
        public string TransactionConfigTypeRequired { get; }
        public string TransactionConfigTypeAutoSelect { get; }
        public string TransactionConfigTypeShowInMain { get; }
        public List<string> ColumnsUDFNoShow { get; }
        public string[] SelectedColumnDisplay { get; }
        public string[] SelectedColumnsRequired { get; }
        public string[] SelectedColumnsAutoSelect { get; }
        public string[] SelectedColumnsShowInMain { get; }

        public UDFManagerFormModel(WMSConnection conn, string table, string objectCode)
        {
            TableName = table;
            ObjectCode = objectCode;
            Config = CustomConfigurationManager.GetReader(conn);
            ConfigWriter = CustomConfigurationManager.GetWriter(conn);
            UDFConfigReader = new UDFConfigReader();

            // The four keys come from the table and object code and must be set before the lists
            // below are read.
            TransactionConfigType = UDFConfigReader.GetUDFTransactionConfigType(table, objectCode);
            TransactionConfigTypeRequired = UDFConfigReader.GetUDFTransactionConfigTypeRequired(table, objectCode);
            TransactionConfigTypeAutoSelect = UDFConfigReader.GetUDFTransactionConfigTypeAutoSelect(table, objectCode);
            TransactionConfigTypeShowInMain = UDFConfigReader.GetUDFTransactionConfigTypeShowInMain(table, objectCode);
            // Hidden fields are looked up by the display key.
            ColumnsUDFNoShow = UDFConfigReader.GetListNoShowUDF(TransactionConfigType);

            SelectedColumnDisplay = ReadList(TransactionConfigType);
            SelectedColumnsRequired = ReadList(TransactionConfigTypeRequired);
            SelectedColumnsAutoSelect = ReadList(TransactionConfigTypeAutoSelect);
            SelectedColumnsShowInMain = ReadList(TransactionConfigTypeShowInMain);
        }

        private string[] ReadList(string key)
        {
            // A missing key gives an empty array. Empty entries are dropped, so ";A;;B;" gives
            // ["A", "B"].
            return (Config.ReadValue(key) ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
