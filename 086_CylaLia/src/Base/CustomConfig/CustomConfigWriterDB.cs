/*
 * Buffers custom configuration key-value pairs and writes them in one Update call to the
 * user-defined object "CT_WMS_OCCT". SetValue only records a value. Update looks up each key's
 * Code with SQL, updates rows that exist, queues the rest, then adds them. Both buffers are
 * cleared in finally, so values pending when Update fails are dropped and must be set again.
 */
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.WMS.API.BusinessObjects.Configuration.CustomConfig;
using NLog;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.CustomConfig
{
    public class CustomConfigWriterDB : ICustomConfigWriterDB
    {
        
        
        private Logger _log = LogManager.GetLogger("CylaLia WMS Server");
        private string _tableName;
        private WMSConnection _conn;

        /// <summary>
        /// Filled only during Update, with keys that have no existing row.
        /// </summary>
        private Dictionary<string, string> _valuesToAdd;
        /// <summary>
        /// Every SetValue since the last Update, whether the key exists in the table or not.
        /// </summary>
        private Dictionary<string, string> _valuesToUpdate;
        public CustomConfigWriterDB(WMSConnection conn, string tableName)
        {
            _conn = conn;
            _tableName = tableName;
            _valuesToAdd = new Dictionary<string, string>();
            _valuesToUpdate = new Dictionary<string, string>();
        }

        /// <summary>
        /// A null or empty key throws. A repeated key overwrites the earlier value, and nothing
        /// reaches the database until Update.
        /// </summary>
        public void SetValue(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
            {
                 throw new Exception("Key in Custom Config cannot be empty");
            }

            _valuesToUpdate[key] = value;

        }

        public void Update()
        {
            ICustomConfigObject customConfigObject = null;
            try
            {
                customConfigObject =  CoreManager.GetUDO(_conn.Token, "CT_WMS_OCCT") as ICustomConfigObject;
                foreach (var item in _valuesToUpdate)
                {
                    string code = "";
                    if (!string.IsNullOrEmpty(code = GetCode(item.Key)))
                    {
                        // Loads the row by Code so that Update changes that row's U_Value.
                        customConfigObject.GetByKey(code);
                        customConfigObject.U_Value = item.Value;
                        customConfigObject.Update();
                    }
                    else
                    {
                        _valuesToAdd[item.Key] = item.Value;
                    }
                }
                
                customConfigObject = CoreManager.GetUDO(_conn.Token, "CT_WMS_OCCT") as ICustomConfigObject;
                foreach(var item in _valuesToAdd)
                {
                    // The same object is reused for every add, with key and value reassigned
                    // before each Add.
                    customConfigObject.U_Key = item.Key;
                    customConfigObject.U_Value = item.Value;
                    customConfigObject.Add();
                }


            }
            catch (Exception ex)
            {
                _log.Error(ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, so each Update starts from an empty
                // buffer.
                _valuesToAdd.Clear();
                _valuesToUpdate.Clear();
                if(customConfigObject != null)
                {
                    customConfigObject.Dispose();
                }
            }
        }

        private string GetCode(string key)
        {
           // Doubling quotes keeps the key inside the SQL literal, so "it's" is sent as N'it''s'.
           // A null or empty result sends the key to the add queue.
           string safeKey = key == null ? null : key.Replace("'", "''");
           return _conn.ExecuteScalar<string>($@"SELECT ""Code"" FROM ""@CT_WMS_OCCT"" WHERE ""U_Key"" = N'{safeKey}'");
        }
    }
}
