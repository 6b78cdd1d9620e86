/*
 * Creates, updates and removes user tables, their fields and UDO registrations through the
 * company's metadata business objects, as one part of DatabaseManager. Each method gets a fresh
 * metadata object from Company, fills it or loads it by key, commits it with Add, Update or
 * Remove, then releases the COM object. Add and Update results go to HandleException. A failed UDO
 * removal is instead reported to ExceptionHandler, using the last error text of the company that
 * ConnectionHolder returns for Token. The field methods refer to a table by its name with "@" in
 * front.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Exceptions;
using NLog;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        public void UnregisterUDO(IUDOTable udoTable)
        {
            try
            {
                var lMD = (UserObjectsMD)Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
                // The UDO is looked up by its registered code, not by its name. Code and name are
                // only joined for the error message.
                lMD.GetByKey(udoTable.RegisteredUDOCode);
                int result = lMD.Remove();
                // Remove returns zero on success. Any other value is reported, with the error flag
                // passed as true, instead of being thrown here.
                if (result != 0)
                {
                    string lastErrorDescription = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                    string fString = "Error in Unregister UDO {0} sap message {1}";
                    ExceptionHandler.RegisterError(string.Format(format: fString, arg0: (udoTable.RegisteredUDOCode + ":" + udoTable.RegisteredUDOName), arg1: lastErrorDescription), true);
                }
                Marshal.ReleaseComObject(lMD);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception and keeps its original stack trace.
                throw;
            }
        }

        public void RemoveTable(IUDOTable udoTable)
        {
            try
            {
                var lMD = (UserTablesMD)Company.GetBusinessObject(BoObjectTypes.oUserTables);
                lMD.GetByKey(udoTable.Name);
                lMD.Remove();
                Marshal.ReleaseComObject(lMD);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void CreateTableInDatabase(string name, string description, BoUTBTableType tableType)
        {
            try
            {
                var lMD = (UserTablesMD)Company.GetBusinessObject(BoObjectTypes.oUserTables);
                try
                {
                    lMD.TableName = name;
                    lMD.TableDescription = description;
                    lMD.TableType = tableType;
                    HandleException(lMD.Add());
                }
                finally { Memory.ReleaseComObject(lMD); }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void AddFieldsToTable(List<IUDOField> fields, string tableName)
        {
            try
            {
                foreach (IUDOField field in fields)
                {
                    var lMD = (UserFieldsMD)Company.GetBusinessObject(BoObjectTypes.oUserFields);
                    ValidValuesMD lMD2 = null;
                    try
                    {
                        // The fields object names the table with "@" in front, so a table created
                        // as "ORDERS" is written here as "@ORDERS".
                        lMD.TableName = $"@{tableName}";
                        lMD.Name = field.GetName();
                        lMD.Description = field.GetDescription();
                        lMD.Type = field.GetType();
                        int lSize = field.GetEditSize();
                        // EditSize is only ever raised. If the object's current size is 10 and the
                        // field asks for 50, it becomes 50. If the field asks for 5, it stays 10.
                        if (lMD.EditSize < lSize) lMD.EditSize = lSize;
                        lMD.SubType = field.GetSubType();
                        lMD2 = lMD.ValidValues;
                        foreach (KeyValuePair<string, string> item in field.ValidValuesMD)
                        {
                            // Each pair fills the current valid-value line, and Add then moves on
                            // to a new line for the next pair.
                            lMD2.Value = item.Key;
                            lMD2.Description = item.Value;
                            lMD2.Add();
                        }
                        lMD.DefaultValue = field.DefaultValue;
                        lMD.Mandatory = field.Mandatory;
                        HandleException(lMD.Add());
                    }
                    finally
                    {
                        Memory.ReleaseComObject(lMD2);
                        Memory.ReleaseComObject(lMD);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        private void UpdateFieldsInTable(List<IUDOField> fields, string tableName)
        {
            try
            {
                ValidValuesMD lMD2 = null;
                foreach (IUDOField field in fields)
                {
                    var lMD = (UserFieldsMD)Company.GetBusinessObject(BoObjectTypes.oUserFields);
                    try
                    {
                        // The field is found by table and FieldID. If it does not exist, nothing
                        // is changed for it.
                        if (lMD.GetByKey($"@{tableName}", field.FieldID))
                        {
                            lMD2 = lMD.ValidValues;
                            var existingValues = new HashSet<string>();
                            // The keys already stored are collected so that later steps only
                            // append values that are missing.
                            for (int i = 0; i < lMD2.Count; i++)
                            {
                                lMD2.SetCurrentLine(i);
                                existingValues.Add(lMD2.Value);
                            }
                            lMD2.SetCurrentLine(lMD2.Count - 1);
                            // A fresh line is appended only if the last line already holds
                            // something, so new values never overwrite it. With one empty line
                            // (Count 1, empty Value), that line is reused for the first new value.
                            if (lMD2.Count > 1 || (lMD2.Count == 1 && !string.IsNullOrEmpty(lMD2.Value))) lMD2.Add();
                            foreach (KeyValuePair<string, string> item in field.ValidValuesMD)
                            {
                                // A key that is already stored is skipped, and its description is
                                // left as it is.
                                if (existingValues.Contains(item.Key)) continue;
                                lMD2.Value = item.Key;
                                lMD2.Description = item.Value;
                                lMD2.Add();
                            }
                            int lSize = field.GetEditSize();
                            if (lMD.EditSize < lSize) lMD.EditSize = lSize;
                            // Only the valid values, the EditSize (which can only grow) and
                            // Mandatory are changed. Name, type and default value stay as stored.
                            lMD.Mandatory = field.Mandatory;
                            HandleException(lMD.Update());
                        }
                    }
                    finally
                    {
                        Memory.ReleaseComObject(lMD2);
                        Memory.ReleaseComObject(lMD);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
