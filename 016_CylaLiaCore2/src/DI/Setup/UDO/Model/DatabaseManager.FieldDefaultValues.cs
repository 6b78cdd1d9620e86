/*
 * Keeps the user-field default values and user keys of a UDO table in line with the model.
 * GetFieldsForUpdateDefaultValue reads each field's stored default from CUFD and collects the
 * fields whose model default differs. UpdateFieldsDefaultValue takes such a list, resolves each
 * field's ID through GetFieldID, and writes the new default through a user-field metadata object.
 * UpdateTableKeys asks CheckTableKeyUpdateNeed what each key needs: it adds new keys, and replaces
 * changed keys by removing them and adding them again. Table names arrive without the "@" prefix,
 * which is added for every lookup.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Connection;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.DI.Tools;
using System.Xml.XPath;
using CylaLia.BaseLayer.Connection;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// For each field, gets the field's ID, loads the stored user field, sets only its
        /// DefaultValue and saves it; it fits the list built by GetFieldsForUpdateDefaultValue.
        /// </summary>
        private void UpdateFieldsDefaultValue(List<IUDOField> fields, string tableName)
        {
            int id;
            foreach (IUDOField field in fields)
            {
                id = GetFieldID(tableName, field.GetName());
                // A new metadata object is created for each field and released in the finally
                // block, so the COM reference is freed even when GetByKey or Update throws.
                CylaLia.BaseLayer.DI.UserFieldsMD userFields = (CylaLia.BaseLayer.DI.UserFieldsMD)Company.GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oUserFields);
                try
                {
                    // User tables are keyed by their prefixed name, so a table named ORDERS is
                    // looked up as "@ORDERS" with the field's numeric ID.
                    userFields.GetByKey("@" + tableName, id);
                    userFields.DefaultValue = field.DefaultValue;
                    int retCode = userFields.Update();
                }
                finally
                {
                    CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(userFields);
                }
            }
        }
        /// <summary>
        /// Queries CUFD for the FieldID whose TableID is "@" plus the table name and whose AliasID
        /// is the alias; a result is returned only when exactly one row matches, and -1 is returned
        /// for zero or several rows.
        /// </summary>
        private int GetFieldID(string tableName, string fieldAlias)
        {
            int result;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "CUFD";
            queryManager.SetSimpleResultFields(new string[] { "FieldID" });
            queryManager.SetSimpleWhereFields(new string[] { "TableID", "AliasID" });
            CTRecordset rs = queryManager.ExecuteSimpleParameters(Token, new object[] { "@" + tableName, fieldAlias });
            if (rs.RecordCount == 1)
            {
                // The value is read before CleanMemory is called, and it is converted from dynamic
                // to int when assigned below.
                dynamic FieldIDo = rs.Fields.Item("FieldID").Value;
                rs.CleanMemory();
                int FieldID = FieldIDo;
                return FieldID;
            }
            else
            {
                rs.CleanMemory();
            }
            result = -1;
            return result;
        }
        /// <summary>
        /// Returns the fields whose model default differs from the stored Dflt value; fields with a
        /// null DefaultValue are skipped without a query.
        /// </summary>
        private List<IUDOField> GetFieldsForUpdateDefaultValue(IUDOTable udoTable)
        {
            List<IUDOField> fieldForUpdate = new List<IUDOField>();
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "CUFD";
            queryManager.SetSimpleResultFields(new string[] { "Dflt" });
            // One QueryManager is built with a fixed select and where list, and it is run again
            // for each field with that field's parameters.
            queryManager.SetSimpleWhereFields(new string[] { "TableID", "AliasID" });
            foreach (IUDOField field in udoTable.UDOFields)
            {
                if (field.DefaultValue != null)
                {
                    CTRecordset rs = queryManager.ExecuteSimpleParameters(Token, new object[] { "@" + udoTable.Name, field.GetName() });
                    dynamic dflt = rs.Fields.Item(0).Value;
                    // For example, a stored default "N" and a model default "Y" put the field in
                    // the list, and equal values leave it out.
                    if (!dflt.Equals(field.DefaultValue))
                    {
                        fieldForUpdate.Add(field);
                    }
                }
            }
            queryManager.RecordSet.CleanMemory();
            return fieldForUpdate;
        }


        public void UpdateTableKeys(IUDOTable udoTable)
        {
            foreach (IUDOTableKey key in udoTable.Keys)
            {
                // The returned code is "A" to add the key, "U" to replace an existing one, or "N"
                // to leave it alone.
                string checkUpdate = CheckTableKeyUpdateNeed(key);
                int keyId = 0;
                // Only the "U" branch needs the ID of the existing key, so the lookup runs only
                // then and keyId stays 0 otherwise.
                if (checkUpdate == "U") keyId = GetKeyIndex(key);
                // With the UIDI connection type, the DI connection is re-established before each
                // key's metadata object is created.
                if (ConnectionHolder.ConType == ConnectionType.UIDI) ConnectionManager.GetConnection(Token).ReconnectDI();
                CylaLia.BaseLayer.DI.UserKeysMD userkeys = Company.GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oUserKeys) as CylaLia.BaseLayer.DI.UserKeysMD;
                // Starts as null so the finally block can release it even when neither branch
                // assigns it.
                CylaLia.BaseLayer.DI.UserKeysMD_Elements userKeyElements = null;
                try
                {
                    switch (checkUpdate)
                    {
                        case "A":
                            {
                                userkeys.KeyName = key.Keyname;
                                userkeys.TableName = key.TableName;
                                userkeys.Unique = key.Unique;
                                userKeyElements = userkeys.Elements;
                                // Each alias becomes one element of the key: setting ColumnAlias
                                // and calling Add appends a column, so fields CODE and LINE give a
                                // two-column key.
                                foreach (string fieldUid in key.Fields)
                                {
                                    userKeyElements.ColumnAlias = fieldUid;
                                    userKeyElements.Add();
                                }
                                int result = userkeys.Add();
                                // A nonzero result means the add failed; the company's last error
                                // description is put into the registered message.
                                if (result != 0)
                                {
                                    string errMsg = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                                    string msgTplt = "Error in adding Keys {0} sap message {1}";
                                    ExceptionHandler.RegisterError(String.Format(msgTplt, key.TableName + ":" + key.Keyname, errMsg), true);
                                }
                                break;
                            }
                        case "U":
                            {
                                // The existing key is loaded by prefixed table name and key index;
                                // if it isn't found, this key is left unchanged.
                                if (userkeys.GetByKey("@" + key.TableName, keyId))
                                {
                                    // A key is changed by removing it and then adding a new key
                                    // with the current name, uniqueness and fields.
                                    int result = userkeys.Remove();
                                    if (result != 0)
                                    {
                                        string errMsg = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                                        string msgTplt = "Error in removing  Keys {0} sap message {1}";
                                        ExceptionHandler.RegisterError(String.Format(msgTplt, key.TableName + ":" + key.Keyname, errMsg), true);
                                    }
                                    CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(userKeyElements);
                                    CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(userkeys);
                                    // A fresh object is fetched after releasing the old ones, so
                                    // the add starts from an empty key definition and not from the
                                    // removed key.
                                    userkeys = Company.GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oUserKeys) as CylaLia.BaseLayer.DI.UserKeysMD;
                                    userkeys.KeyName = key.Keyname;
                                    userkeys.TableName = key.TableName;
                                    userkeys.Unique = key.Unique;
                                    userKeyElements = userkeys.Elements;
                                    foreach (string fieldUid in key.Fields)
                                    {
                                        userKeyElements.ColumnAlias = fieldUid;
                                        userKeyElements.Add();

                                    }
                                    int result2 = userkeys.Add();
                                    if (result2 != 0)
                                    {
                                        string errMsg = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                                        string msgTplt = "Error in adding Keys {0} sap message {1}";
                                        ExceptionHandler.RegisterError(String.Format(msgTplt, key.TableName + ":" + key.Keyname, errMsg), true);
                                    }
                                }
                                break;
                            }
                        case "N":
                            {
                                break;
                            }
                        default: break;
                    }
                }
                finally
                {
                    // Releases whichever objects are current at this point, including the ones
                    // recreated in the "U" branch.
                    CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(userKeyElements);
                    CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(userkeys);
                }
            }
        }
    }
}
