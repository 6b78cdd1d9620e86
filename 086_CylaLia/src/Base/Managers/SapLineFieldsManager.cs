/*
 * Keeps, per document line table, a list of extra line fields in custom configuration, stored as
 * one semicolon-separated string under "SAPLineFields" plus the table key. Enabled reads the
 * feature switch. SetFields hands a string to a writer, Save issues the writer's Update call, and
 * GetFields reads the string back and splits it into field names.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Managers
{
    public class SAPLineFieldsManager
    {
        public List<KeyValuePair<string, string>> SupportedDocuments
        {
            get
            {
                // A new list is built on every read, so changing the returned list has no effect
                // on later reads. Only "DLN1" is offered.
                return new List<KeyValuePair<string, string>> { new KeyValuePair<string,string>("DLN1","Delivery Line") };
            }
        }
        public bool Enabled(WMSConnection conn)
        {
            return CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerEnableAdditionalSapLineFields");
        }

        /// <summary>
        /// The key is appended without a separator, so "DLN1" is stored under "SAPLineFieldsDLN1".
        /// The string is stored as given and is not checked.
        /// </summary>
        public void SetFields(WMSConnection conn, string key, string fields)
        {
            CustomConfigurationManager.GetWriter(conn).SetValue("SAPLineFields" + key, fields);
        }
        public void Save(WMSConnection conn)
        {
            CustomConfigurationManager.GetWriter(conn).Update();
        }

        public IEnumerable<string> GetFields(WMSConnection conn, string key)
        {
            var fields = CustomConfigurationManager.GetReader(conn).ReadValue("SAPLineFields" + key);
            if (!string.IsNullOrEmpty(fields))
                return fields.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            return Enumerable.Empty<string>();
        }
    }
}
