/*
 * Keeps the custom query settings for each transaction and query type: an on/off flag, the SQL
 * text and a semicolon-separated list of filter columns. Keys are the transaction and query type
 * ToString text with a prefix for each setting. EnabledCustomQuery combines a global switch with
 * these values. CustomQueryManager uses that result to choose between the configured SQL and
 * filters and the built-in ones. The Set methods call SetValue on the writer, and Save calls
 * Update on it.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using NLog;
using System;
using CylaLia.Base.CustomConfig;

namespace CylaLia.Base.CustomQuery
{
    public class CustomQueryConfigReader
    {
        private static Logger _log = LogManager.GetLogger("CustomQueryConfigReader");
        private static CustomQueryConfigReader _manager;

        /// <summary>
        /// The instance is created on first access and then reused for every later call.
        /// </summary>
        public static CustomQueryConfigReader Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new CustomQueryConfigReader();
                }
                return _manager;
            }
        }
        
        public void Save(WMSConnection conn)
        {
            CustomConfigurationManager.GetWriter(conn).Update();
        }
        /// <summary>
        /// All three conditions must hold: the global "ManagerCustomQueryEnabled" switch, the flag
        /// for this transaction and type, and SQL text that is neither null nor empty. Because
        /// &amp;&amp; stops at the first false condition, the SQL is only read when both flags are
        /// true. If the flags are on but the SQL is empty, the result is false.
        /// </summary>
        public bool EnabledCustomQuery(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType)
        {
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerCustomQueryEnabled") && ReadStatusUseDefaultQueryType(conn,transaction,queryType) && !String.IsNullOrEmpty(ReadValueSQL(conn, transaction, queryType)))
            {
                return true;
            }
            return false;
        }
        public bool ReadStatusUseDefaultQueryType(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType)
        {
            return CustomConfigurationManager.GetReader(conn).ReadBoolValue(PreparingConfigKeyForCustomization(transaction, queryType));
        }
        public void SetStatusUseDefaultQueryType(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType, bool value)
        {
            // The flag is stored as bool.ToString text ("True" or "False") and read back with
            // ReadBoolValue.
            CustomConfigurationManager.GetWriter(conn).SetValue(PreparingConfigKeyForCustomization(transaction, queryType), value.ToString());
        }
        /// <summary>
        /// The stored text is split on ";" and empty entries are dropped, so "T0.Code;T0.Name;;"
        /// gives two column names.
        /// </summary>
        public string [] ReadFilterParameters(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType)
        {
            return CustomConfigurationManager.GetReader(conn).ReadValue(PreparingConfigKeyForFilterParameters(transaction, queryType)).Split(new[]{ ";"}, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Callers pass the whole list as one string with the columns separated by ";".
        /// </summary>
        public void SetFilterParameters(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType, string value)
        {
            CustomConfigurationManager.GetWriter(conn).SetValue(PreparingConfigKeyForFilterParameters(transaction, queryType), value);
        }

        public string ReadValueSQL(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType)
        {
            return CustomConfigurationManager.GetReader(conn).ReadValue(PreparingConfigKeyForSQL(transaction, queryType));
        }

        public void SetValueSQL(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType, string value)
        {
            CustomConfigurationManager.GetWriter(conn).SetValue(PreparingConfigKeyForSQL(transaction, queryType),value);
        }

        /// <summary>
        /// This base key is also the complete key for the flag. The SQL and filter keys add their
        /// own prefix in front of it.
        /// </summary>
        private string PreparingConfigKeyForCustomization(TransactionWMS transaction, QueryTypeEnum queryType)
        {
            return "CustomQueryConfigReader" + transaction.ToString() + queryType.ToString();
        }
        private string PreparingConfigKeyForSQL(TransactionWMS transaction, QueryTypeEnum queryType)
        {
            return "CustomQueryConfigReaderSQL" + PreparingConfigKeyForCustomization(transaction,queryType);
        }

        /// <summary>
        /// The prefix must match the stored keys exactly as written, or values that were saved
        /// before cannot be read back.
        /// </summary>
        private string PreparingConfigKeyForFilterParameters(TransactionWMS transaction, QueryTypeEnum queryType)
        {
            return "CustomQueryConfigReaderFiterParameters" + PreparingConfigKeyForCustomization(transaction, queryType);
        }

    }
}
