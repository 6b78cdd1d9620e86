/*
 * Reads configuration values from a database table named at construction, matching the U_Key
 * column and returning U_Value; the bool and enum readers both go through ReadValue. SetValue only
 * records pairs in an in-memory dictionary that ReadValue does not consult.
 */
using CylaLia.Connection;
using System;
using System.Collections.Generic;

namespace CylaLia.Tools.CustomConfig
{
    public class CustomConfigReaderDB : ICustomConfigReaderDB
    {
        string _tableName;
        WMSConnection _conn;
        Dictionary<string, string> _valuesToUpdate;
        public CustomConfigReaderDB(WMSConnection conn,string tableName)
        {
            _conn = conn;
            _tableName = tableName;
            _valuesToUpdate = new Dictionary<string, string>();
        }

        public string ReadValue(string key)
        {
            // Single quotes in the key are doubled so it stays inside the N'' literal; a null key
            // yields an empty literal.
            string query = "SELECT \"U_Value\" FROM \"" + _tableName + "\" WHERE \"U_Key\" = N'" + key?.Replace("'", "''") + "'";

            var output = _conn.ExecuteScalar<string>(query);

            // Null and empty results both become String.Empty, so callers never receive null.
            if (String.IsNullOrEmpty(output))
            {
                return String.Empty;
            }
            else
            {
                return output;
            }
         }

        public bool ReadBoolValue(string key)
        {
            // Only "True" in any letter case counts; "1" or a missing key gives false.
            return ReadValue(key).Equals("True", StringComparison.InvariantCultureIgnoreCase);
        }

        public T ReadEnumValue<T>(string key)
        {
            if(!typeof(T).IsEnum)
            {
                throw new Exception("T is not Enum type.");
            }

            string value = ReadValue(key);

            if(String.IsNullOrEmpty(value))
            {
                return default(T);
            }

            int code = 0;
            // A failed parse leaves code at 0, so "abc" yields the enum member with value 0; the
            // unbox on return needs an enum whose underlying type is int.
            Int32.TryParse(value, out code);


            return (T)((object)code);
        }

        public void SetValue(string key, string value)
        {
            if (String.IsNullOrEmpty(key))
                throw new Exception("Key in Custom Config cannot be empty");

            // The indexer overwrites, so a repeated key keeps its last value.
            _valuesToUpdate[key] = value;
        }

    }
}
