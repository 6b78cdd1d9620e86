/*
 * Stores and reads the checkpoint validation settings for each transaction and checkpoint type,
 * using the custom configuration reader and writer obtained for a connection. Every setting's key
 * is built from the transaction's and the checkpoint type's ToString text. A prefix tells the
 * three settings apart: the on/off flag, the SQL text and the compare value. The Set methods call
 * SetValue on the writer, and Save separately calls Update on the writer for the same connection.
 */
using CylaLia.Connection;
using CylaLia.Tools.CheckPointValidation.Configuration;
using CylaLia.Tools.Documents;
using NLog;
using CylaLia.Base.CustomConfig;

namespace CylaLia.Base.CustomQuery
{
    public class CheckPointValidationConfigReader
    {
        private static Logger _log = LogManager.GetLogger("CheckPointValidationConfigReader");
        private static CheckPointValidationConfigReader _manager;

        /// <summary>
        /// The instance is created on first access and then reused for every later call.
        /// </summary>
        public static CheckPointValidationConfigReader Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new CheckPointValidationConfigReader();
                }
                return _manager;
            }
        }
        public void Save(WMSConnection conn)
        {
            CustomConfigurationManager.GetWriter(conn).Update();
        }

        /// <summary>
        /// The flag uses the base key with no extra prefix, so it is the shortest of the three keys
        /// for a transaction and type pair.
        /// </summary>
        public bool ReadStatusUseValidation(WMSConnection conn, TransactionWMS transaction, CheckPointTypeEnum checkPointType)
        {
            return CustomConfigurationManager.GetReader(conn).ReadBoolValue(PreparingConfigKeyForCustomization(transaction, checkPointType));
        }

        public void SetStatusUseValidation(WMSConnection conn, TransactionWMS transaction, CheckPointTypeEnum checkPointType, bool value)
        {
            // The flag is stored as bool.ToString text ("True" or "False"), and
            // ReadStatusUseValidation reads it back with ReadBoolValue.
            CustomConfigurationManager.GetWriter(conn).SetValue(PreparingConfigKeyForCustomization(transaction, checkPointType), value.ToString());
        }

        public string ReadValueSQL(WMSConnection conn, TransactionWMS transaction, CheckPointTypeEnum checkPointType)
        {
            return CustomConfigurationManager.GetReader(conn).ReadValue(PreparingConfigKeyForSQL(transaction, checkPointType));
        }

        public void SetValueSQL(WMSConnection conn, TransactionWMS transaction, CheckPointTypeEnum checkPointType, string value)
        {
            CustomConfigurationManager.GetWriter(conn).SetValue(PreparingConfigKeyForSQL(transaction, checkPointType), value);
        }

        public string ReadValueCompare(WMSConnection conn, TransactionWMS transaction, CheckPointTypeEnum checkPointType)
        {
            return CustomConfigurationManager.GetReader(conn).ReadValue(PreparingConfigKeyForCampareValue(transaction, checkPointType));
        }

        public void SetValueCompare(WMSConnection conn, TransactionWMS transaction, CheckPointTypeEnum checkPointType, string value)
        {
            CustomConfigurationManager.GetWriter(conn).SetValue(PreparingConfigKeyForCampareValue(transaction, checkPointType), value);
        }

        /// <summary>
        /// The full key is this prefix followed by the base key, for example
        /// "CheckPointValidationConfigReaderCompareValue" + "CheckPointValidationConfigReader" +
        /// transaction text + type text.
        /// </summary>
        private string PreparingConfigKeyForCampareValue(TransactionWMS transaction, CheckPointTypeEnum checkPointType)
        {
            return "CheckPointValidationConfigReaderCompareValue" + PreparingConfigKeyForCustomization(transaction, checkPointType);
        }

        private string PreparingConfigKeyForSQL(TransactionWMS transaction, CheckPointTypeEnum checkPointType)
        {
            return "CheckPointValidationConfigReaderSQL" + PreparingConfigKeyForCustomization(transaction, checkPointType);
        }

        /// <summary>
        /// Changing any prefix or the concatenation order changes the key, so values already stored
        /// under the old keys would no longer be found.
        /// </summary>
        private string PreparingConfigKeyForCustomization(TransactionWMS transaction, CheckPointTypeEnum checkPointType)
        {
            return "CheckPointValidationConfigReader" + transaction.ToString() + checkPointType.ToString();
        }

    }
}
