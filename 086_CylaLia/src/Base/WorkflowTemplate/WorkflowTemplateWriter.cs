/*
 * Buffers key/value changes for named workflow templates and writes them in one Update call
 * through the CT_WMS_OWTT user-defined object. SetValue queues upserts and Remove queues
 * deletions, both grouped by template name. Update looks up each row's Code by template name and
 * key, then updates an existing row or adds a new one, and afterwards deletes the queued removals.
 * The queues are cleared only after every write succeeds, so after a failure they stay filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Connection;
using CylaLia.Core2;
using NLog;
using CylaLia.Core2.Beans;
using CylaLia.WMS.API.BusinessObjects.Configuration.WorkflowTemplate;

namespace CylaLia.Base.WorkflowTemplate
{
    public class WorkflowTemplateWriter
    {
        private WMSConnection _conn;
        /// <summary>
        /// Per template name, the key/value pairs to write in the order they were queued; the same
        /// key may appear more than once.
        /// </summary>
        private Dictionary<string, List<KeyValuePair<string, string>>> _valuesToUpdate;
        private Dictionary<string, List<string>> _valuesToRemove;
        private Logger _log = NLog.LogManager.GetLogger("CylaLia WMS Server");

        public WorkflowTemplateWriter(WMSConnection conn)
        {
            _conn = conn;
            _valuesToUpdate = new Dictionary<string, List<KeyValuePair<string, string>>>();
            _valuesToRemove = new Dictionary<string, List<string>>();
        }

        public void SetValue(string templateName, string key, string value)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new Exception("Key in Workflow Template cannot be empty");
            }

            if (string.IsNullOrEmpty(templateName))
            {
                throw new Exception("Template Name in Workflow Template cannot be empty");
            }


            if (_valuesToUpdate.ContainsKey(templateName) == false)
            {
                _valuesToUpdate[templateName] = new List<KeyValuePair<string, string>>();
            }

            // Duplicates are not merged: setting key A to 1 and then to 2 queues two writes, the
            // first adds the row and the second finds it and updates it, so 2 is stored.
            _valuesToUpdate[templateName].Add(new KeyValuePair<string, string>(key, value));
        }

        public void Remove(string templateName, string key)
        {
            // Unlike SetValue, Remove does not reject empty names or keys, and it queues each key
            // only once per template.
            if (_valuesToRemove.ContainsKey(templateName) == false)
            {
                _valuesToRemove[templateName] = new List<string>();
            }

            if (_valuesToRemove[templateName].Contains(key) == false)
            {
                _valuesToRemove[templateName].Add(key);
            }
        }

        public void Update()
        {
            IWorkflowTemplateObject udo = null;

            try
            {
                udo = CoreManager.GetUDO(_conn.Token, "CT_WMS_OWTT") as IWorkflowTemplateObject;

                foreach (var pair in _valuesToUpdate)
                {
                    foreach (var inPair in pair.Value)
                    {
                        var code = "";
                        // The Code is read from the database for every pair, so a row added
                        // earlier in this loop is found and updated by a later pair with the same
                        // key.
                        if (string.IsNullOrEmpty(code = GetCode(pair.Key, inPair.Key)) == false)
                        {
                            udo.GetByKey(code);
                            udo.U_Value = inPair.Value;
                            udo.Update();
                        }
                        else
                        {
                            // A fresh UDO instance is fetched before each add, and that instance
                            // is the one later updates and deletes reuse.
                            udo = CoreManager.GetUDO(_conn.Token, "CT_WMS_OWTT") as IWorkflowTemplateObject;
                            udo.U_TemplateName = pair.Key;
                            udo.U_Key = inPair.Key;
                            udo.U_Value = inPair.Value;
                            udo.Add();
                        }
                    }
                }

                // Removals run after all upserts, so a key that is both set and removed in the
                // same batch ends up deleted.
                foreach (var pair in _valuesToRemove)
                {
                    foreach (var inValue in pair.Value)
                    {
                        var code = "";
                        if (string.IsNullOrEmpty(code = GetCode(pair.Key, inValue)) == false)
                        {
                            udo.GetByKey(code);
                            udo.Delete();
                        }
                    }
                }

                // On an exception both queues keep all their entries, including writes that
                // already reached the database before the failure.
                _valuesToUpdate.Clear();
                _valuesToRemove.Clear();

            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown with its original stack; the finally block
                // still disposes the current UDO.
                _log.Error(ex);
                throw;
            }
            finally
            {
                if (udo != null)
                {
                    udo.Dispose();
                }
            }
        }

        private string GetCode(string templateName, string key)
        {
            // Template name and key are quote-escaped before being placed inside the N'' literals;
            // callers treat a null or empty result as no matching row.
            var code = _conn.ExecuteScalar<string>($"SELECT \"Code\" FROM \"@CT_WMS_OWTT\" WHERE \"U_TemplateName\" = N'{ EscapeSql(templateName) }' AND \"U_Key\" = N'{ EscapeSql(key) }'");

            return code;
        }

        private static string EscapeSql(string value)
        {
            // Doubles every single quote, so it's becomes it''s; a null value stays null.
            return value?.Replace("'", "''");
        }
    }
}
