/*
 * Synchronizes user-defined tables, their fields and keys, and their UDO registrations in the
 * company database with IUDOTable definitions, using the SAPbobsCOM metadata objects.
 * CheckInstallationNeed and CheckInstallationNeedNew compare a definition with the database and
 * return a list of UpdateType actions, writing a reason line into a StringBuilder for many of the
 * differences they find. The first reads system tables live through QueryManager. The second reads
 * table, field, key and UDO state from the static DatabaseRepresentation snapshot, which must be
 * assigned first. RegisterUDO, UpdateTable, UpdateTableFieldsDefaultValue, UpdateTableKeys and
 * UpdateUDO then carry out those actions. COM metadata objects taken from Company are released
 * explicitly, in many methods inside finally blocks, and failed Add or Update calls either throw
 * TableCreationException through HandleException or are passed to ExceptionHandler.RegisterError.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using CylaLia.Core.DI.Setup.UDO.Model.Representation;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using UpdateType = CylaLia.Core.DI.Setup.UDO.Model.UpdateType;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    /// <summary>
    /// PostSharp's Log aspect from PostSharp.Patterns.Diagnostics is applied to the whole class, so
    /// its methods are logged without any logging code in their bodies.
    /// </summary>
    [Log]
    public class DatabaseManager
    {
        /// <summary>
        /// A static snapshot of the database's tables, fields, keys and UDO objects, shared by
        /// every DatabaseManager instance. Only the *New check methods read it. It must be assigned
        /// before CheckInstallationNeedNew runs; otherwise reading its Tables throws
        /// NullReferenceException.
        /// </summary>
        internal static DbRepresentation DatabaseRepresentation { get; set; }

        /// <summary>
        /// Read from ConnectionHolder on each access rather than cached, so every GetBusinessObject
        /// call uses whatever company connection ConnectionHolder holds at that moment.
        /// </summary>
        public Company Company => ConnectionHolder.Company;

        /// <summary>
        /// Passed as the first argument to every QueryManager execution and to
        /// Queries.GetDocumentAuthorizationsData, so it must be set before any check or update that
        /// queries the database.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Installs a table from scratch in a fixed order: the user table, then its fields, then
        /// its keys. Fields are added with a TableName that points at the table, and keys list
        /// field aliases, so each step relies on the one before it. The UDO object is registered
        /// last, and only for master data and document tables (see CallRegisterUDO). A failure
        /// while creating the table or a field throws TableCreationException from HandleException
        /// and stops the remaining steps. Key errors go to ExceptionHandler.RegisterError instead.
        /// </summary>
        public void RegisterUDO(IUDOTable udoTable)
        {
            try
            {
                List<IUDOField> fields = udoTable.UDOFields;
                CreateTableInDatabase(udoTable.Name, udoTable.Description, udoTable.Type);
                AddFieldsToTable(fields, udoTable.Name);
                UpdateTableKeys(udoTable);
                BoUTBTableType tableType = udoTable.Type;
                if (CallRegisterUDO(tableType))
                {
                    Register(udoTable, tableType);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing for table types other than master data and document. For those two types,
        /// Update delegates to UpdateUDOObject, which registers the UDO when its code is not found
        /// and otherwise updates the stored object in place.
        /// </summary>
        public void UpdateUDO(IUDOTable udoTable)
        {
            try
            {
                BoUTBTableType tableType = udoTable.Type;
                if (CallRegisterUDO(tableType))
                {
                    Update(udoTable, tableType);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// GetFieldsToAdd splits the definition's fields in one pass. The returned list holds
        /// fields that have no CUFD row. fieldsToUpdate receives existing fields whose size or
        /// valid values lag behind the definition, each with FieldID filled in. New fields are
        /// added before existing ones are updated. UpdateFieldsInTable locates each field by that
        /// FieldID, so both lists must come from the same GetFieldsToAdd call.
        /// </summary>
        public void UpdateTable(IUDOTable udoTable)
        {
            try
            {
                List<IUDOField> fieldsToUpdate = new List<IUDOField>();
                List<IUDOField> fieldsToAdd = GetFieldsToAdd(udoTable, ref fieldsToUpdate);
                AddFieldsToTable(fieldsToAdd, udoTable.Name);
                UpdateFieldsInTable(fieldsToUpdate, udoTable.Name);    
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies only default-value changes. GetFieldsForUpdateDefaultValue picks the fields
        /// whose non-null DefaultValue differs from the stored Dflt, and UpdateFieldsDefaultValue
        /// writes those defaults back one field at a time.
        /// </summary>
        internal void UpdateTableFieldsDefaultValue(IUDOTable udoTable)
        {
            try
            {
                var fieldsToUpdate =  GetFieldsForUpdateDefaultValue(udoTable);
                UpdateFieldsDefaultValue(fieldsToUpdate, udoTable.Name);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// For each field, looks up its numeric FieldID in CUFD, loads the field metadata by the
        /// '@'-prefixed table name and that ID, and sets only DefaultValue before calling Update. A
        /// fresh UserFieldsMD is taken for every field and released in the inner finally, so no
        /// object carries state from one field into the next.
        /// </summary>
        private void UpdateFieldsDefaultValue(List<IUDOField> fields, string tableName)
        {
            try
            {
                foreach (IUDOField fields1 in fields)
                {
                    // GetFieldID returns -1 when CUFD does not hold exactly one matching row.
                    int fieldId = GetFieldID(tableName, fields1.GetName());

                    UserFieldsMD oUserFieldsMd = (UserFieldsMD)Company.GetBusinessObject(BoObjectTypes.oUserFields);
                    try
                    {
                        oUserFieldsMd.GetByKey("@" + tableName, fieldId);
                        oUserFieldsMd.DefaultValue = fields1.DefaultValue;
                        var res = oUserFieldsMd.Update();
                    }
                    finally
                    {
                        Memory.ReleaseComObject(oUserFieldsMd);
                    }

                }

            }
            finally
            {
            }
        }

        /// <summary>
        /// Queries CUFD for FieldID, where TableID is the '@'-prefixed table name and AliasID is
        /// the field alias. The ID is returned only when exactly one row matches; zero rows or
        /// several rows give -1. On both paths the recordset is cleaned before returning, after the
        /// value has been copied into a local.
        /// </summary>
        private int GetFieldID(string tableName, string fieldAlias)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "CUFD";
                qm.SetSimpleResultFields("FieldID");
                qm.SetSimpleWhereFields("TableID", "AliasID");
                CTRecordset r = qm.ExecuteSimpleParameters(Token, "@" + tableName, fieldAlias);
                if (r.RecordCount == 1)
                {
                    var fieldIdObj = r.Fields.Item("FieldID").Value;
                    r.CleanMemory();
                    return fieldIdObj;
                }
                else
                {
                    r.CleanMemory();
                    return -1;
                }
            }
            finally
            {
            }
        }


        /// <summary>
        /// Builds the CUFD query once and reruns it for each field. Fields whose DefaultValue is
        /// null are skipped, so a null default never counts as a change. A field is returned when
        /// the first result column, Dflt, does not equal its DefaultValue. For example, a stored
        /// 'N' against a defined 'Y' adds the field, while a stored 'Y' against 'Y' does not.
        /// </summary>
        private List<IUDOField> GetFieldsForUpdateDefaultValue(IUDOTable udoTable)
        {
            var result = new List<IUDOField>();

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "CUFD";
            qm.SetSimpleResultFields("Dflt");
            qm.SetSimpleWhereFields("TableID", "AliasID");

            foreach (var field in udoTable.UDOFields)
            {
                if (field.DefaultValue == null)
                    continue;

                CTRecordset r = qm.ExecuteSimpleParameters(Token, "@" + udoTable.Name, field.GetName());
                var val = r.Fields.Item(0).Value;

                if (!val.Equals(field.DefaultValue))
                    result.Add(field);
            }
            // The recordset held by qm is cleaned once after the loop, not once per field.
            qm.RecordSet.CleanMemory();
            return result;
        }

        /// <summary>
        /// Brings each key of the definition in line with the database, using the action code from
        /// CheckTableKeyUpdateNeed. 'A' adds the key. 'U' removes the stored key and adds it again
        /// with the definition's columns and uniqueness. 'N' leaves the key alone. Failures from
        /// Add or Remove are passed to ExceptionHandler.RegisterError together with the table and
        /// key name, instead of being thrown through HandleException.
        /// </summary>
        public void UpdateTableKeys(IUDOTable udoTable)
        {
            try
            {
                foreach (IUDOTableKey key in udoTable.Keys)
                {
                    string action = CheckTableKeyUpdateNeed(key);
                    // index stays 0 unless the key is to be replaced. In that case GetKeyIndex
                    // supplies the stored KeyId, or -1 if no row is found.
                    int index = 0;
                    if (action == "U")
                        index = GetKeyIndex(key);
                    // On a UIDI connection, ReconnectDI runs before each key's UserKeysMD is
                    // requested from Company.
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        ConnectionHolder.UIDIConnection.ReconnectDI();
                    // A fresh UserKeysMD is taken for every key. The finally releases whichever
                    // instance the variable holds at the end; in the 'U' case that is the
                    // replacement requested after the removal.
                    UserKeysMD oUserKeysMd = (Company.GetBusinessObject(BoObjectTypes.oUserKeys) as UserKeysMD);
                    UserKeysMD_Elements oUserKeysMd_Elements = null;
                    try
                    {
                        switch (action)
                        {
                            case "A":
                                oUserKeysMd.KeyName = key.Keyname;
                                oUserKeysMd.TableName = key.TableName;
                                oUserKeysMd.Unique = key.Unique;
                                oUserKeysMd_Elements = oUserKeysMd.Elements;
                                // Each column alias is written to the current element line and Add
                                // appends it, so the key gets one element for each entry in
                                // key.Fields.
                                foreach (string field in key.Fields)
                                {
                                    oUserKeysMd_Elements.ColumnAlias = field;
                                    oUserKeysMd_Elements.Add();
                                }

                                int addResult = oUserKeysMd.Add();
                                if (addResult != 0)
                                {
                                    string error = ConnectionHolder.Company.GetLastErrorDescription();
                                    string message = "Error in adding Keys {0} sap message {1}";
                                    ExceptionHandler.RegisterError(string.Format(message, key.TableName + ":" + key.Keyname, error), true);
                                }

                                break;
                            case "U":
                                // GetByKey takes the '@'-prefixed table name and the numeric
                                // KeyId. When it returns false, this key is neither removed nor
                                // added again.
                                if (oUserKeysMd.GetByKey("@" + key.TableName, index))
                                {
                                    int result = oUserKeysMd.Remove();
                                    if (result != 0)
                                    {
                                        string error = ConnectionHolder.Company.GetLastErrorDescription();
                                        string message = "Error in removing  Keys {0} sap message {1}";
                                        ExceptionHandler.RegisterError(string.Format(message, key.TableName + ":" + key.Keyname, error), true);
                                    }
                                    // The object that held the removed key is released and a new
                                    // UserKeysMD is requested, so the re-added key is built on a
                                    // fresh object rather than on the loaded one.
                                    Memory.ReleaseComObject(oUserKeysMd_Elements);
                                    Memory.ReleaseComObject(oUserKeysMd);
                                    oUserKeysMd = (Company.GetBusinessObject(BoObjectTypes.oUserKeys) as UserKeysMD);
                                    oUserKeysMd.KeyName = key.Keyname;
                                    oUserKeysMd.TableName = key.TableName;
                                    oUserKeysMd.Unique = key.Unique;
                                    oUserKeysMd_Elements = oUserKeysMd.Elements;
                                    foreach (string field in key.Fields)
                                    {
                                        oUserKeysMd_Elements.ColumnAlias = field;
                                        oUserKeysMd_Elements.Add();
                                    }

                                    int result2 = oUserKeysMd.Add();
                                    if (result2 != 0)
                                    {
                                        string error = ConnectionHolder.Company.GetLastErrorDescription();
                                        string message = "Error in adding Keys {0} sap message {1}";
                                        ExceptionHandler.RegisterError(string.Format(message, key.TableName + ":" + key.Keyname, error), true);
                                    }
                                }

                                break;
                            case "N":
                                break;
                        }
                    }
                    finally
                    {
                        Memory.ReleaseComObject(oUserKeysMd_Elements);
                        Memory.ReleaseComObject(oUserKeysMd);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Compares a definition with the live database. When UserTablesMD.GetByKey does not find
        /// the table by its bare name, the result is just Install and nothing else is checked.
        /// Otherwise each check appends its UpdateType in a fixed order, and several types can be
        /// returned together. Only the table, default-value, key and UDO checks write reason lines
        /// into logMessage; the layout and authorization checks do not. Authorization install and
        /// update are exclusive, because the update check runs only when the permission already
        /// exists. NoUpdate is added only when no other type was collected.
        /// </summary>
        public List<UpdateType> CheckInstallationNeed(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            try
            {
                var types = new List<UpdateType>();
                UserTablesMD oUserTablesMd = (UserTablesMD)Company.GetBusinessObject(BoObjectTypes.oUserTables);
                if (!oUserTablesMd.GetByKey(udoTable.Name))
                {
                    types.Add(UpdateType.Install);
                    return types;
                }
                if (CheckTableUpdateNeed(udoTable,ref logMessage))
                {
                    types.Add(UpdateType.UpdateTable);
                }
                if (TableFieldsDefaultValueChanged(udoTable,ref logMessage))
                {
                    types.Add(UpdateType.UpdateFieldsDefaultValue);
                }
                if (CheckTableKeysUpdateNeed(udoTable,ref logMessage))
                {
                    types.Add(UpdateType.UpdateKeys);
                }
                if (CheckUDOUpdateNeed(udoTable,ref logMessage))
                {
                    types.Add(UpdateType.UpdateUDO);
                }
                if (CheckDocumentLayoutUpdateNeed(udoTable))
                {
                    types.Add(UpdateType.DocumentLayoutUpdate);
                }
                if (CheckDocumentLayoutInstallationNeed(udoTable))
                {
                    types.Add(UpdateType.DocumentLayoutInstall);
                }
                if (CheckDocumentAuthorizationInstallationNeed(udoTable))
                {
                    types.Add(UpdateType.DocumentAuthorizationInstall);
                }
                else if (CheckDocumentAuthorizationUpdateNeed(udoTable))
                {
                    types.Add(UpdateType.DocumentAuthorizationUpdate);
                }
                if (types.Count == 0)
                {
                    types.Add(UpdateType.NoUpdate);
                }
                Memory.ReleaseComObject(oUserTablesMd);
                return types;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same decision sequence as CheckInstallationNeed. Table, field, default and
        /// key state come from the DatabaseRepresentation snapshot, where the table is matched by
        /// TableName equal to the definition's Name using ==, which is case-sensitive. UDO state
        /// comes from the snapshot's UdoObjects. The layout and authorization checks still query
        /// the database live. A table that is missing from the snapshot yields only Install.
        /// </summary>
        public List<UpdateType> CheckInstallationNeedNew(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            try
            {
                var types = new List<UpdateType>();
                var _udoTable = udoTable;
                UserTablesMD oUserTablesMd = (UserTablesMD)Company.GetBusinessObject(BoObjectTypes.oUserTables);
                var dbTable = DatabaseRepresentation.Tables.FirstOrDefault(p => p.TableName == _udoTable.Name);
                if (dbTable == null)
                {
                    types.Add(UpdateType.Install);
                    return types;
                }

                if (CheckTableUpdateNeedNew(dbTable, _udoTable, ref logMessage))
                {
                    types.Add(UpdateType.UpdateTable);
                }

                if (TableFieldsDefaultValueChangedNew(dbTable, _udoTable, ref logMessage))
                {
                    types.Add(UpdateType.UpdateFieldsDefaultValue);
                }

                if (CheckTableKeysUpdateNeedNew(dbTable, _udoTable, ref logMessage))
                {
                    types.Add(UpdateType.UpdateKeys);
                }

                if (CheckUDOUpdateNeedNew(_udoTable, ref logMessage))
                {
                    types.Add(UpdateType.UpdateUDO);
                }

                if (CheckDocumentLayoutUpdateNeed(_udoTable))
                {
                    types.Add(UpdateType.DocumentLayoutUpdate);
                }

                if (CheckDocumentLayoutInstallationNeed(_udoTable))
                {
                    types.Add(UpdateType.DocumentLayoutInstall);
                }

                if (CheckDocumentAuthorizationInstallationNeed(_udoTable))
                {
                    types.Add(UpdateType.DocumentAuthorizationInstall);
                }
                else if (CheckDocumentAuthorizationUpdateNeed(_udoTable))
                {
                    types.Add(UpdateType.DocumentAuthorizationUpdate);
                }

                if (types.Count == 0)
                {
                    types.Add(UpdateType.NoUpdate);
                }

                Memory.ReleaseComObject(oUserTablesMd);
                return types;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies only when the definition has a ReportType with a FormTypeEx. It reads the report
        /// type row from RTYP by FRM_TYPE; when there is no row it returns false and leaves that
        /// case to CheckDocumentLayoutInstallationNeed. Otherwise it lists the DocName values in
        /// RDOC under that type's CODE. An update is needed if any defined layout name is missing,
        /// or if a layout is marked Default while DEFLT_REP is empty. Example: layouts A and B are
        /// defined but RDOC holds only A, so B is missing and the result is true.
        /// </summary>
        private bool CheckDocumentLayoutUpdateNeed(IUDOTable udoTable)
        {
            if (udoTable.ReportType == null)
                return false;
            if (string.IsNullOrEmpty(udoTable.ReportType.FormTypeEx))
                return false;
            try
            {
                string layoutName = string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "RTYP";
                qm.SetSimpleResultFields("CODE", "DEFLT_REP");
                qm.SetSimpleWhereFields("FRM_TYPE");

                CTRecordset rs = qm.ExecuteSimpleParameters(Token, udoTable.ReportType.FormTypeEx);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return false;
                }
                layoutName = rs.Fields.Item("DEFLT_REP").Value;
                // Item(0) is CODE, because CODE is listed first in SetSimpleResultFields.
                string typeCode = rs.Fields.Item(0).Value;

                // The same QueryManager is reconfigured for RDOC. Its table, result fields and
                // where fields are all replaced before the next execution.
                qm.SimpleTableName = "RDOC";
                qm.SetSimpleResultFields("DocName");
                qm.SetSimpleWhereFields("TypeCode");
                rs = qm.ExecuteSimpleParameters(Token, typeCode);
                var names = new List<string>();
                while (!rs.EoF)
                {
                    names.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
                rs.CleanMemory();

                // Layout names are compared exactly with List.Contains, so a name that differs
                // only in case counts as missing.
                var notExist = udoTable.ReportType.Layouts.Where(p => !names.Contains(p.LayoutName)).Select(p => p.LayoutName);

                int c = notExist.Count();
                if (c != 0)
                    return true;

                if (udoTable.ReportType.Layouts.Any(p => p.Default) && string.IsNullOrEmpty(layoutName))
                    return true;

                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns true when RTYP has no row for the definition's FormTypeEx, which means the
        /// report type itself must be created. Returns false when the definition has no ReportType
        /// or no FormTypeEx.
        /// </summary>
        private bool CheckDocumentLayoutInstallationNeed(IUDOTable udoTable)
        {
            if (udoTable.ReportType == null)
                return false;
            if (string.IsNullOrEmpty(udoTable.ReportType.FormTypeEx))
                return false;
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "RTYP";
            qm.SetSimpleResultFields("CODE");
            qm.SetSimpleWhereFields("FRM_TYPE");
            CTRecordset rs = qm.ExecuteSimpleParameters(Token, udoTable.ReportType.FormTypeEx);

            try
            {
                var b = rs.RecordCount == 0;
                rs.CleanMemory();
                return b;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Checks each DocumentAuthorizationInfo against the rows that
        /// Queries.GetDocumentAuthorizationsData returns for its PermissionID, and stops at the
        /// first difference. If FathId on the first row differs from ParentID, item.reinstall is
        /// set before true is returned. Otherwise the FormId values across all rows must match
        /// item.FormType in count and content. Example: stored [F1, F2] against defined [F1]
        /// differs in count, so the result is true.
        /// </summary>
        private bool CheckDocumentAuthorizationUpdateNeed(IUDOTable udoTable)
        {
            if (udoTable.Authorizations == null)
                return false;
            if (string.IsNullOrEmpty(udoTable.Authorizations.PermissionID))
                return false;
            try
            {
                foreach (DocumentAuthorizationInfo item in udoTable.Authorizations.Authorizations)
                {
                    // The using block disposes the recordset after each item, including on the
                    // early returns.
                    using (CTRecordset rs = Queries.Query.Queries.GetDocumentAuthorizationsData(Token, item.PermissionID))
                    {
                        string dbParentID = rs.Fields.Item("FathId").Value;
                        if (dbParentID != item.ParentID)
                        {
                            item.reinstall = true;
                            return true;
                        }
                        string dbFormTypeEx = rs.Fields.Item("FormId").Value;
                        // When the item defines no form types and the first row's FormId is empty,
                        // the item matches and the loop moves on to the next item.
                        if ((item.FormType.Count == 0) && string.IsNullOrEmpty(dbFormTypeEx))
                            continue;
                        List<string> dbFormTypes = new List<string>();
                        // The loop starts from the current row, which is the first one, so the
                        // FormId already read is collected again as the first entry of the list.
                        while (!rs.EoF)
                        {
                            dbFormTypeEx = rs.Fields.Item("FormId").Value;
                            dbFormTypes.Add(dbFormTypeEx);
                            rs.MoveNext();
                        }
                        if (!(dbFormTypes.Count == item.FormType.Count))
                            return true;
                        foreach (var dbFormType in item.FormType)
                        {
                            if (!dbFormTypes.Contains(dbFormType))
                                return true;
                        }
                    }
                }
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Looks up the permission in OUPT by AbsId; no row means the permission must be installed.
        /// A null definition, null Authorizations or an empty PermissionID yields false.
        /// </summary>
        private bool CheckDocumentAuthorizationInstallationNeed(IUDOTable udoTable)
        {
            if ((udoTable == null) || (udoTable.Authorizations == null))
                return false;
            if (string.IsNullOrEmpty(udoTable.Authorizations.PermissionID))
                return false;
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OUPT";
                qm.SetSimpleResultFields("AbsId");
                qm.SetSimpleWhereFields("AbsId");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, udoTable.Authorizations.PermissionID);

                int c = rs.RecordCount;
                rs.CleanMemory();
                return c == 0;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Loads the registered UDO by RegisteredUDOCode and stops at the first difference, logging
        /// one line for it. The checks run in this order: missing object, CanCancel, CanDelete,
        /// CanFind, CanLog, table name, registered name, object type, child tables, then find
        /// columns. Table and registered names are compared case-insensitively with the invariant
        /// culture. Settings that are not compared here, such as CanClose or ManageSeries, do not
        /// trigger UpdateUDO when only they change.
        /// </summary>
        private bool CheckUDOUpdateNeed(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            BoUTBTableType tableType = udoTable.Type;
            if (!CallRegisterUDO(tableType))
            {
                return false;
            }
            UserObjectsMD oUserObjectsMd = (UserObjectsMD)Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            try
            {
                if (!oUserObjectsMd.GetByKey(udoTable.RegisteredUDOCode))
                {
                    logMessage.AppendLine($"- \"{udoTable.RegisteredUDOName}\" UDO object must be installed.");
                    return true;
                }
                if (!(udoTable.CanCancel == oUserObjectsMd.CanCancel))
                {
                    logMessage.AppendLine($"- \"CanCancel\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                    return true;
                }
                if (!(udoTable.CanDelete == oUserObjectsMd.CanDelete))
                {
                    logMessage.AppendLine($"- \"CanDelete\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                    return true;
                }
                if (!(udoTable.CanFind == oUserObjectsMd.CanFind))
                {
                    logMessage.AppendLine($"- \"CanFind\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                    return true;
                }
                if (!(udoTable.CanLog == oUserObjectsMd.CanLog))
                {
                    logMessage.AppendLine($"- \"CanLog\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                    return true;
                }
                if (string.Compare(udoTable.Name, oUserObjectsMd.TableName, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    logMessage.AppendLine($"- The name of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                    return true;
                }
                if (string.Compare(udoTable.RegisteredUDOName, oUserObjectsMd.Name, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    logMessage.AppendLine($"- The registered name of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                    return true;
                }
                // bott_MasterData maps to boud_MasterData and every other table type maps to
                // boud_Document, the same mapping Register uses.
                BoUDOObjType type = udoTable.Type.Equals(BoUTBTableType.bott_MasterData) ? BoUDOObjType.boud_MasterData : BoUDOObjType.boud_Document;
                if (type != oUserObjectsMd.ObjectType)
                {
                    logMessage.AppendLine($"- The type of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                    return true;
                }
                // dbChilds receives the definition's child table names and childs receives the
                // names registered on the UDO. An update is needed when the definition has more
                // children than are registered, or names one that is not registered; extra
                // registered children alone do not trigger it. Example: defined [A, B] against
                // registered [A] fails the count test, while defined [A] against registered [A, C]
                // passes.
                var dbChilds = new List<string>();
                var childs = new List<string>();
                IUserObjectMD_ChildTables childTables = oUserObjectsMd.ChildTables;
                for (int i = 0; i < childTables.Count; i++)
                {
                    // Lines with a blank TableName are skipped, so an empty placeholder line does
                    // not count as a child.
                    childTables.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(childTables.TableName))
                        childs.Add(childTables.TableName);
                }
                Memory.ReleaseComObject(childTables);
                foreach (IUDOTable child in udoTable.ChildTables)
                {
                    dbChilds.Add(child.Name);
                }
                if (dbChilds.Count > childs.Count)
                {
                    logMessage.AppendLine($"- The number of childs is different for \"{udoTable.RegisteredUDOName}\" UDO object.");
                    return true;
                }
                if (CheckUpdateNeed(dbChilds, childs))
                {
                    logMessage.AppendLine($"- The childs of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                    return true;
                }
                // The same comparison is repeated for find column aliases, with both lists created
                // anew.
                dbChilds = new List<string>();
                childs = new List<string>();
                IUserObjectMD_FindColumns findColumns = oUserObjectsMd.FindColumns;
                for (int i = 0; i < findColumns.Count; i++)
                {
                    findColumns.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(findColumns.ColumnAlias))
                        childs.Add(findColumns.ColumnAlias);
                }
                Memory.ReleaseComObject(findColumns);

                // A null UDOFindColumns is treated as having no defined find columns, which never
                // triggers an update here.
                if (udoTable.UDOFindColumns != null)
                {
                    foreach (IUDOFindColumn findColumn in udoTable.UDOFindColumns)
                    {
                        dbChilds.Add(findColumn.GetColumnAlias());
                    }
                }
                if (dbChilds.Count > childs.Count)
                {
                    logMessage.AppendLine($"- The number of childs is different for \"{udoTable.RegisteredUDOName}\" UDO object.");
                    return true;
                }
                if (CheckUpdateNeed(dbChilds, childs))
                {
                    logMessage.AppendLine($"- The childs of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                    return true;
                }
            }
            finally
            {
                Memory.ReleaseComObject(oUserObjectsMd);
            }
            return false;
        }

        /// <summary>
        /// Snapshot counterpart of CheckUDOUpdateNeed. It finds the UDO in
        /// DatabaseRepresentation.UdoObjects by Code and runs the same ordered comparisons, logging
        /// the same messages. The snapshot stores the flags as bool, so each definition flag is
        /// read as true only when it equals tYES.
        /// </summary>
        private bool CheckUDOUpdateNeedNew(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            BoUTBTableType tableType = udoTable.Type;
            if (!CallRegisterUDO(tableType))
            {
                return false;
            }

            var udoRepresnetation =
                DatabaseRepresentation.UdoObjects.FirstOrDefault(p => p.Code == udoTable.RegisteredUDOCode);

            if (udoRepresnetation == null)
            {
                logMessage.AppendLine($"- \"{udoTable.RegisteredUDOName}\" UDO object must be installed.");
                return true;
            }
            // A defined tNO matches a stored false, and a defined tYES matches a stored true; any
            // other pairing reports the flag.
            if (udoRepresnetation.CanCancel != udoTable.CanCancel.Equals(BoYesNoEnum.tYES))
            {
                logMessage.AppendLine($"- \"CanCancel\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                return true;
            }
            if (udoTable.CanDelete.Equals(BoYesNoEnum.tYES) != udoRepresnetation.CanDelete)
            {
                logMessage.AppendLine($"- \"CanDelete\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                return true;
            }
            if (udoTable.CanFind.Equals(BoYesNoEnum.tYES) != udoRepresnetation.CanFind)
            {
                logMessage.AppendLine($"- \"CanFind\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                return true;
            }
            if (udoTable.CanLog.Equals(BoYesNoEnum.tYES) != udoRepresnetation.CanLog)
            {
                logMessage.AppendLine($"- \"CanLog\" property must be updated for \"{udoTable.RegisteredUDOName}\" UDO object.");
                return true;
            }
            if (string.Compare(udoTable.Name, udoRepresnetation.TableName, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
            {
                logMessage.AppendLine($"- The name of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                return true;
            }
            if (string.Compare(udoTable.RegisteredUDOName, udoRepresnetation.Name, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
            {
                logMessage.AppendLine($"- The registered name of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                return true;
            }
            BoUDOObjType type21 = udoTable.Type.Equals(BoUTBTableType.bott_MasterData) ? BoUDOObjType.boud_MasterData : BoUDOObjType.boud_Document;
            // The snapshot's Type string counts as master data only when it equals "1"; any other
            // value is compared as document.
            BoUDOObjType type22 = udoRepresnetation.Type == "1" ? BoUDOObjType.boud_MasterData : BoUDOObjType.boud_Document;
            if (type21 != type22)
            {
                logMessage.AppendLine($"- The type of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                return true;
            }
            var dbChilds = new List<string>();
            var childs = new List<string>();
            // As in CheckUDOUpdateNeed, childs holds the registered names and dbChilds the defined
            // ones. Snapshot child names are taken as they are, blank names included.
            childs = udoRepresnetation.Childs.Select(p => p.TableName).ToList();
            foreach (IUDOTable child in udoTable.ChildTables)
            {
                dbChilds.Add(child.Name);
            }
            if (dbChilds.Count > childs.Count)
            {
                logMessage.AppendLine($"- The number of childs is different for \"{udoTable.RegisteredUDOName}\" UDO object.");
                return true;
            }
            if (CheckUpdateNeed(dbChilds, childs))
            {
                logMessage.AppendLine($"- The childs of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                return true;
            }
            dbChilds = new List<string>();
            childs = new List<string>();
            childs = udoRepresnetation.FindColumns.Select(p => p.ColAlias).ToList();
            if (udoTable.UDOFindColumns != null)
            {
                foreach (IUDOFindColumn findColumn in udoTable.UDOFindColumns)
                {
                    dbChilds.Add(findColumn.GetColumnAlias());
                }
            }
            if (dbChilds.Count > childs.Count)
            {
                logMessage.AppendLine($"- The number of childs is different for \"{udoTable.RegisteredUDOName}\" UDO object.");
                return true;
            }
            if (CheckUpdateNeed(dbChilds, childs))
            {
                logMessage.AppendLine($"- The childs of \"{udoTable.RegisteredUDOName}\" UDO object must be updated.");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one CUFD query for each defined field, using the '@'-prefixed table name. A field
        /// without a row is logged as needing to be added. An alpha field is logged when its stored
        /// EditSize is smaller than GetEditSize. A numeric field is logged when its SizeID is below
        /// the threshold derived from the defined size. Valid values are not compared here, unlike
        /// in CheckTableUpdateNeedNew.
        /// </summary>
        private bool CheckTableUpdateNeed(IUDOTable table, ref StringBuilder logMessage)
        {
            var addFields = new List<string>();
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "CUFD";
                qm.SetSimpleResultFields("TypeID", "EditSize", "SizeID", "FieldID");
                qm.SetSimpleWhereFields("TableID", "AliasID");
                foreach (IUDOField item in table.UDOFields)
                {
                    string field = item.GetName();
                    CTRecordset r = qm.ExecuteSimpleParameters(Token, "@" + table.Name, field);
                    if (r.RecordCount == 0)
                    {
                        addFields.Add(field);
                        logMessage.AppendLine($"- \"{field}\" field needs to be added to the \"{table.Name}\" table.");
                    }
                    else
                    {
                        if (item.GetType() == BoFieldTypes.db_Alpha)
                        {
                            var size = (int)r.Fields.Item("EditSize").Value;
                            if (size < item.GetEditSize())
                            {
                                addFields.Add(field);
                                logMessage.AppendLine($"- The size of \"{field}\" field needs to be updated in \"{table.Name}\" table.");
                            }
                        }
                        if (item.GetType() == BoFieldTypes.db_Numeric)
                        {
                            var size = (int)r.Fields.Item("SizeID").Value;
                            // A defined size of 6 or less gives a threshold of 6, and a larger one
                            // gives 11. Example: a defined size of 4 with a stored SizeID of 6
                            // needs nothing, while a defined size of 10 gives 11, so a stored 6 is
                            // logged for update.
                            var toCheck = item.GetEditSize() <= 6 ? 6 : 11;
                            if (size < toCheck)
                            {
                                addFields.Add(field);
                                logMessage.AppendLine($"- The size of \"{field}\" field needs to be updated in \"{table.Name}\" table.");
                            }
                        }
                    }
                }
                qm.RecordSet.CleanMemory();
                return addFields.Count > 0;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Snapshot counterpart of CheckTableUpdateNeed, with fields matched by exact,
        /// case-sensitive AliasID. A null databaseTable reports every defined field as needing to
        /// be added. Size checks run only when CheckIfFieldTypeIsSame confirms that the stored type
        /// letter matches the defined type; a field whose type changed is neither reported nor
        /// resized. Alpha fields also have their valid values compared, and that comparison changes
        /// the definition itself.
        /// </summary>
        private bool CheckTableUpdateNeedNew(Representation.TableRepresentation databaseTable, IUDOTable table, ref StringBuilder logMessage)
        {
            var addFields = new List<string>();
            try
            {
                foreach (IUDOField item in table.UDOFields)
                {
                    string fieldname = item.GetName();

                    if (databaseTable == null)
                    {
                        addFields.Add(fieldname);
                        logMessage.AppendLine($"- \"{fieldname}\" field needs to be added to the \"{table.Name}\" table.");
                    }
                    else
                    {
                        var dbField = databaseTable.Fields.FirstOrDefault(p => p.AliasID == fieldname);
                        if (dbField == null)
                        {
                            addFields.Add(fieldname);
                            logMessage.AppendLine($"- \"{fieldname}\" field needs to be added to the \"{table.Name}\" table.");
                        }
                        else
                        {
                            if (CheckIfFieldTypeIsSame(item, dbField))
                            {
                                if (item.GetType() == BoFieldTypes.db_Alpha)
                                {
                                    if (dbField.EditSize < item.GetEditSize())
                                    {
                                        addFields.Add(fieldname);
                                        logMessage.AppendLine($"- The size of \"{fieldname}\" field needs to be updated in \"{table.Name}\" table.");
                                    }
                                    // When at least one defined valid-value key is missing from
                                    // the stored FldValue list, the keys that are already stored
                                    // are removed from item.ValidValuesMD, leaving only the new
                                    // ones. Example: defined {A, B, C} against stored {A, B}
                                    // reports the field and leaves ValidValuesMD as {C}. With no
                                    // new key, nothing is removed. The removal waits for a second
                                    // loop because standard .NET collections throw
                                    // InvalidOperationException when modified inside their own
                                    // foreach.
                                    bool hasChange = false;
                                    var toRemove = new List<string>();
                                    foreach (KeyValuePair<string, string> validValue in item.ValidValuesMD)
                                    {
                                        if (!dbField.ValidValues.Any(vKey => validValue.Key.Equals(vKey.FldValue)))
                                            hasChange = true;
                                        else
                                            toRemove.Add(validValue.Key);
                                    }
                                    if (hasChange)
                                    {
                                        foreach (var key in toRemove)
                                        {
                                            item.ValidValuesMD.Remove(key);
                                        }
                                    }
                                    if (hasChange)
                                    {
                                        addFields.Add(fieldname);
                                        logMessage.AppendLine($"- Valid Values change for \"{fieldname}\" field needs to be updated in \"{table.Name}\" table.");
                                    }

                                }
                                if (item.GetType() == BoFieldTypes.db_Numeric)
                                {
                                    var size = dbField.SizeID;
                                    var toCheck = item.GetEditSize() <= 6 ? 6 : 11;
                                    if (size < toCheck)
                                    {
                                        addFields.Add(fieldname);
                                        logMessage.AppendLine($"- The size of \"{fieldname}\" field needs to be updated in \"{table.Name}\" table.");
                                    }
                                }
                            }


                        }
                    }
                }
                if (addFields.Count > 0)
                {
                    return true;
                }
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Maps the stored TypeID letter to the defined BoFieldTypes: A is alpha, M is memo, D is
        /// date, N is numeric and B is float. Any other letter or pairing returns false.
        /// </summary>
        private bool CheckIfFieldTypeIsSame(IUDOField item, Representation.FieldRepresentation field)
        {
            if ((field.TypeID == "A" && item.GetType() == BoFieldTypes.db_Alpha)
                || (field.TypeID == "M" && item.GetType() == BoFieldTypes.db_Memo)
                || (field.TypeID == "D" && item.GetType() == BoFieldTypes.db_Date)
                || (field.TypeID == "N" && item.GetType() == BoFieldTypes.db_Numeric)
                || (field.TypeID == "B" && item.GetType() == BoFieldTypes.db_Float)
                
                )
                return true;
            return false;
        }

        /// <summary>
        /// Unlike the key and UDO checks, this one keeps going after the first change, so every
        /// field with a changed default gets its own log line.
        /// </summary>
        private bool TableFieldsDefaultValueChanged(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            bool addFields = false;
            try
            {
                foreach (IUDOField iudoField in udoTable.UDOFields)
                {
                    if (TableFieldDefaultValueChanged(udoTable.Name, iudoField.GetName(), iudoField.DefaultValue))
                    {
                        addFields = true;
                        logMessage.AppendLine($"- The default value of \"{iudoField.GetName()}\" field needs to be updated in \"{udoTable.Name}\" table.");
                    }
                }
                return addFields;
            }
            finally
            {
            }
        }

        private bool TableFieldsDefaultValueChangedNew(Representation.TableRepresentation dbTable, IUDOTable udoTable, ref StringBuilder logMessage)
        {
            bool addFields = false;
            try
            {
                foreach (IUDOField iudoField in udoTable.UDOFields)
                {
                    if (TableFieldDefaultValueChangedNew(dbTable, udoTable.Name, iudoField.GetName(), iudoField.DefaultValue))
                    {
                        addFields = true;
                        logMessage.AppendLine($"- The default value of \"{iudoField.GetName()}\" field needs to be updated in \"{udoTable.Name}\" table.");
                    }
                }
                return addFields;
            }
            finally
            {
            }
        }

        /// <summary>
        /// A null newValue returns false without any query. Otherwise the stored Dflt is read from
        /// CUFD and compared with Equals. The result is true only when exactly one row exists and
        /// its value differs; a missing or duplicated row returns false, which leaves a missing
        /// field to the table check.
        /// </summary>
        private bool TableFieldDefaultValueChanged(string tableName, string fieldName, string newValue)
        {
            if (newValue != null)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "CUFD";
                qm.SetSimpleResultFields("Dflt");
                qm.SetSimpleWhereFields("TableID", "AliasID");
                tableName = "@" + tableName;
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, tableName, fieldName);
                if (rs.RecordCount == 1)
                {
                    ICTField field = rs.Fields.Item("Dflt");
                    try
                    {
                        var oldValue = field.Value;
                        if (!oldValue.Equals(newValue))
                        {
                            rs.CleanMemory();
                            return true;
                        }
                    }
                    finally
                    {
                    }
                }
                rs.CleanMemory();
            }
            return false;
        }

        /// <summary>
        /// Snapshot counterpart. A field absent from dbTable.Fields returns false, since
        /// CheckTableUpdateNeedNew already reports it as needing to be added. Otherwise Dflt is
        /// compared with Equals, so a difference in case alone counts as a change.
        /// </summary>
        private bool TableFieldDefaultValueChangedNew(Representation.TableRepresentation dbTable, string tableName, string fieldName, string newValue)
        {
            if (newValue != null)
            {
                var tableField = dbTable.Fields.FirstOrDefault(p => p.AliasID == fieldName);
                if (tableField == null)
                    return false;

                if (!tableField.Dflt.Equals(newValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns at the first key whose CheckTableKeyUpdateNeed code is 'A' or 'U', logging only
        /// that key. A table without keys never needs a key update.
        /// </summary>
        private bool CheckTableKeysUpdateNeed(IUDOTable table, ref StringBuilder logMessage)
        {
            if (table.HasKeys())
            {
                foreach (IUDOTableKey key in table.Keys)
                {
                    if (!CheckTableKeyUpdateNeed(key).Equals("N"))
                    {
                        logMessage.AppendLine($"- The \"{key.Keyname}\" key needs to be updated in \"{table.Name}\" table.");
                        return true;
                    }
                }
                return false;
            }

            return false;
        }

        private bool CheckTableKeysUpdateNeedNew(Representation.TableRepresentation dbtable, IUDOTable table, ref StringBuilder logMessage)
        {
            if (table.HasKeys())
            {
                foreach (IUDOTableKey key in table.Keys)
                {
                    if (!CheckTableKeyUpdateNeedNew(dbtable, key).Equals("N"))
                    {
                        logMessage.AppendLine($"- The \"{key.Keyname}\" key needs to be updated in \"{table.Name}\" table.");
                        return true;
                    }
                }
                return false;

            }
            return false;
        }

        /// <summary>
        /// Returns 'A' when OUKD has no key with this name on the '@'-prefixed table. Returns 'U'
        /// when the stored UniqueKey differs from the defined one ('Y' for tYES, otherwise 'N'), or
        /// when the UKD1 columns for its KeyId differ in count or include an alias the definition
        /// lacks. Returns 'N' when everything matches. Example: defined [X, Y] against stored [X,
        /// Z] has equal counts, but Z is not defined, so the result is 'U'.
        /// </summary>
        private string CheckTableKeyUpdateNeed(IUDOTableKey key)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OUKD";
            qm.SetSimpleResultFields("UniqueKey", "KeyId");
            qm.SetSimpleWhereFields("TableName", "KeyName");

            try
            {
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, "@" + key.TableName, key.Keyname);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return "A";
                }
                ICTField field = rs.Fields.Item("UniqueKey");
                if (!field.Value.ToString().Equals(key.Unique.Equals(BoYesNoEnum.tYES) ? "Y" : "N"))
                {
                    return "U";
                }
                int keyId = (int)rs.Fields.Item("KeyId").Value;
                // qm is reconfigured for UKD1. The where fields are KeyId first and then the table
                // name, matching the order of the arguments passed below.
                qm.SimpleTableName = "UKD1";
                qm.SetSimpleResultFields("ColAlias");
                qm.SetSimpleWhereFields("KeyId", "TableName");
                rs = qm.ExecuteSimpleParameters(Token, keyId, "@" + key.TableName);
                if (rs.RecordCount == key.Fields.Count)
                {
                    rs.MoveFirst();
                    for (; !rs.EoF; rs.MoveNext())
                    {
                        field = rs.Fields.Item("ColAlias");
                        if (!key.Fields.Contains(field.Value.ToString()))
                            return "U";
                    }
                    rs.CleanMemory();
                    return "N";
                }
                rs.CleanMemory();
                return "U";
            }
            finally
            {
            }
        }

        /// <summary>
        /// Snapshot counterpart that matches the key by KeyName within dbtable. The column check
        /// runs the other way round: it asks whether each defined field appears among the stored
        /// ColAlias values. With equal counts and distinct names, both directions give the same
        /// answer.
        /// </summary>
        private string CheckTableKeyUpdateNeedNew(Representation.TableRepresentation dbtable, IUDOTableKey key)
        {
            var userKey = dbtable.Keys.FirstOrDefault(p => p.KeyName == key.Keyname);
            if (userKey == null)
                return "A";

            if (userKey.UniqueKey != key.Unique.Equals(BoYesNoEnum.tYES))
                return "U";

            if (userKey.Values.Count() != key.Fields.Count())
                return "U";

            foreach (var item in key.Fields)
            {
                if (!userKey.Values.Any(p => p.ColAlias == item))
                    return "U";
            }

            return "N";
        }

        /// <summary>
        /// Returns the KeyId that OUKD holds for the key, or -1 when no row matches. The value is
        /// turned into text and parsed with Convert.ToInt32, so any numeric type the recordset
        /// returns is accepted.
        /// </summary>
        private int GetKeyIndex(IUDOTableKey key)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OUKD";
            qm.SetSimpleResultFields("KeyId");
            qm.SetSimpleWhereFields("TableName", "KeyName");

            try
            {
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, "@" + key.TableName, key.Keyname);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return -1;
                }
                object str = rs.Fields.Item("KeyId").Value.ToString();
                rs.CleanMemory();
                return Convert.ToInt32(str);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Classifies every defined field against CUFD in one pass, and missing fields go into the
        /// returned list. For existing non-key fields, the update list receives alpha fields whose
        /// EditSize is smaller or whose valid values include a key not stored in UFD1, and numeric
        /// fields below the size threshold (6 for defined sizes up to 6, otherwise 11). For key
        /// fields, only a smaller alpha EditSize queues them. Each queued field gets FieldID set
        /// from CUFD on the definition object itself.
        /// </summary>
        private List<IUDOField> GetFieldsToAdd(IUDOTable table, ref List<IUDOField> listToUpdate)
        {
            var newlist = new List<IUDOField>();
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "CUFD";
                qm.SetSimpleResultFields("TypeID", "EditSize", "FieldID","SizeID");
                qm.SetSimpleWhereFields("TableID", "AliasID");
                QueryManager qm1 = new QueryManager();
                qm1.SimpleTableName = "UFD1";
                qm1.SetSimpleResultFields("FieldID", "FldValue");
                // UFD1 is filtered by table name and numeric FieldID, which yields the stored
                // valid values of one field.
                qm1.SetSimpleWhereFields("TableID", "FieldID");

                foreach (IUDOField field in table.UDOFields)
                {
                    if (!field.IsPrimaryKey())
                    {
                        string name = field.GetName();
                        CTRecordset r = qm.ExecuteSimpleParameters(Token, "@" + table.Name, name);
                        if (r.RecordCount == 0)
                        {
                            newlist.Add(field);
                        }
                        else
                        {
                            if (field.GetType() == BoFieldTypes.db_Alpha)
                            {
                                var size = (int)r.Fields.Item("EditSize").Value;
                                if (size < field.GetEditSize())
                                {
                                    listToUpdate.Add(field);
                                    field.FieldID = (int) r.Fields.Item("FieldID").Value;
                                }

                                var valueTableID = (int) r.Fields.Item("FieldID").Value;
                                CTRecordset validValues = qm1.ExecuteSimpleParameters(Token, "@" + table.Name, valueTableID);
                                var hasChanges = false;
                                var listValues = new List<string>();
                                var dbValues = new List<string>();
                                // Reads exactly RecordCount rows, moving forward after each one,
                                // starting from the recordset's current row.
                                for (int i = 0; i < validValues.RecordCount; i++)
                                {
                                    dbValues.Add((string) validValues.Fields.Item("FldValue").Value);
                                    validValues.MoveNext();
                                }
                                foreach (KeyValuePair<string, string> validValue in field.ValidValuesMD)
                                {
                                    // A field is queued only when the definition has a valid-value
                                    // key that the database lacks. UpdateFieldsInTable then appends
                                    // only the values not yet stored.
                                    if (!dbValues.Any(vKey => validValue.Key.Equals(vKey)))
                                        hasChanges = true;
                                    else
                                        listValues.Add(validValue.Key);
                                }
                                // The Contains check keeps a field that was already queued for its
                                // size from being added a second time.
                                if (hasChanges && !listToUpdate.Contains(field))
                                {
                                    listToUpdate.Add(field);
                                    field.FieldID = (int) r.Fields.Item("FieldID").Value;
                                }
                            }
                            if (field.GetType() == BoFieldTypes.db_Numeric)
                            {
                                var size = (int)r.Fields.Item("SizeID").Value;

                                var toCheck = field.GetEditSize() <= 6 ? 6 : 11;
                                if (size < toCheck)
                                {
                                    listToUpdate.Add(field);
                                    field.FieldID = (int)r.Fields.Item("FieldID").Value;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Primary key fields are checked only for being missing or for a smaller
                        // alpha EditSize; their valid values and numeric sizes are not compared.
                        string name = field.GetName();
                        CTRecordset r = qm.ExecuteSimpleParameters(Token, "@" + table.Name, name);
                        if (r.RecordCount == 0)
                        {
                            newlist.Add(field);
                        }
                        else
                        {
                            if (field.GetType() == BoFieldTypes.db_Alpha)
                            {
                                var size = (int)r.Fields.Item("EditSize").Value;
                                if (size < field.GetEditSize())
                                {
                                    listToUpdate.Add(field);
                                    field.FieldID = (int)r.Fields.Item("FieldID").Value;
                                }
                            }
                        }
                    }
                }
                // The recordset of each QueryManager is cleaned once after the loop, guarded
                // against null.
                if (qm != null && qm.RecordSet != null)
                    qm.RecordSet.CleanMemory();
                if (qm1 != null && qm1.RecordSet != null)
                    qm1.RecordSet.CleanMemory();

                return newlist;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Loads the UDO by RegisteredUDOCode and removes whatever GetByKey loaded. A non-zero
        /// Remove code is passed to ExceptionHandler.RegisterError together with the UDO code, its
        /// name and the last error text.
        /// </summary>
        public void UnregisterUDO(IUDOTable udoTable)
        {
            try
            {
                UserObjectsMD oUserObjectsMd =(UserObjectsMD) Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);

                oUserObjectsMd.GetByKey(udoTable.RegisteredUDOCode);
                int result = oUserObjectsMd.Remove();
                if (result != 0)
                {
                    string error = ConnectionHolder.Company.GetLastErrorDescription();
                    string message = "Error in Unregister UDO {0} sap message {1}";
                    ExceptionHandler.RegisterError(
                        string.Format(message, udoTable.RegisteredUDOCode + ":" + udoTable.RegisteredUDOName, error), true);
                }
                Marshal.ReleaseComObject(oUserObjectsMd);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the user table by its bare name, without the '@' prefix used for field and key
        /// lookups, and removes it.
        /// </summary>
        public void RemoveTable(IUDOTable udoTable)
        {
            try
            {
                UserTablesMD userTable = (UserTablesMD) Company.GetBusinessObject(BoObjectTypes.oUserTables);
                userTable.GetByKey(udoTable.Name);
                userTable.Remove();
                Marshal.ReleaseComObject(userTable);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the user table with its name, description and type. A non-zero Add code becomes
        /// a TableCreationException through HandleException, and the COM object is released in the
        /// finally on both paths.
        /// </summary>
        private void CreateTableInDatabase(string name, string description, BoUTBTableType tableType)
        {
            UserTablesMD userTable = (UserTablesMD) Company.GetBusinessObject(BoObjectTypes.oUserTables);
            try
            {
                userTable.TableName = name;
                userTable.TableDescription = description;
                userTable.TableType = tableType;
                HandleException(userTable.Add());
            }
            finally
            {
                Memory.ReleaseComObject(userTable);
            }
        }

        /// <summary>
        /// Creates each field on the '@'-prefixed table with a new UserFieldsMD, filling name,
        /// description, type, subtype, valid values and default value before calling Add. EditSize
        /// can only be raised: the defined size is written only when it exceeds the value the new
        /// object already carries. The first failing Add throws TableCreationException, and the
        /// remaining fields are not added, though the current objects are still released.
        /// </summary>
        private void AddFieldsToTable(List<IUDOField> fields, string tableName)
        {
            IEnumerator enumerator = fields.GetEnumerator();
            while (enumerator.MoveNext())
            {
                UserFieldsMD fieldNewObject = (UserFieldsMD) Company.GetBusinessObject(BoObjectTypes.oUserFields);
                ValidValuesMD validValuesMD = null;
                try
                {
                    IUDOField field = (IUDOField) enumerator.Current;
                    fieldNewObject.TableName = "@" + tableName;
                    fieldNewObject.Name = field.GetName();
                    fieldNewObject.Description = field.GetDescription();
                    fieldNewObject.Type = field.GetType();
                    int editSize = field.GetEditSize();
                    if (fieldNewObject.EditSize < editSize)
                        fieldNewObject.EditSize = editSize;
                    fieldNewObject.SubType = field.GetSubType();
                    validValuesMD = fieldNewObject.ValidValues;
                    // Each pair writes Value and Description to the current line, and Add appends
                    // that line.
                    foreach (KeyValuePair<string, string> validValue in field.ValidValuesMD)
                    {
                        validValuesMD.Value = validValue.Key;
                        validValuesMD.Description = validValue.Value;
                        validValuesMD.Add();
                    }
                    fieldNewObject.DefaultValue = field.DefaultValue;
                    HandleException(fieldNewObject.Add());
                }
                finally
                {
                    Memory.ReleaseComObject(validValuesMD);
                    Memory.ReleaseComObject(fieldNewObject);
                }
            }
        }

        /// <summary>
        /// Loads each queued field by the '@'-prefixed table name and the FieldID that
        /// GetFieldsToAdd must have set; fields that are not found are skipped without error.
        /// Stored valid values are kept, and only keys not yet stored are appended. Then
        /// DefaultValue is written and EditSize is raised if the definition is larger, before
        /// Update is called. A failed Update throws TableCreationException.
        /// </summary>
        private void UpdateFieldsInTable(List<IUDOField> fields, string tableName)
        {
            IEnumerator enumerator = fields.GetEnumerator();
            ValidValuesMD validValuesMD = null;
            while (enumerator.MoveNext())
            {
                UserFieldsMD fieldsMd = (UserFieldsMD) Company.GetBusinessObject(BoObjectTypes.oUserFields);
                try
                {
                    IUDOField iudoField = (IUDOField) enumerator.Current;
                    if (fieldsMd.GetByKey($"@{tableName}", iudoField.FieldID))
                    {
                        validValuesMD = fieldsMd.ValidValues;
                        var existingValues = new HashSet<string>();
                        for (int i = 0; i < validValuesMD.Count; i++)
                        {
                            validValuesMD.SetCurrentLine(i);
                            existingValues.Add(validValuesMD.Value);
                        }
                        // Positions on the last line. Add opens a fresh line unless the list is a
                        // single blank line, which is then reused. Example: stored [A, B] (Count
                        // 2) gets a new line before C is written. A single empty line is
                        // overwritten by the first new value. A single line holding A (Count 1,
                        // non-empty) also gets a new line.
                        validValuesMD.SetCurrentLine(validValuesMD.Count - 1);
                        if ((validValuesMD.Count > 1) || ((validValuesMD.Count == 1) && (!string.IsNullOrEmpty(validValuesMD.Value))))
                            validValuesMD.Add();
                        foreach (KeyValuePair<string, string> validValue in iudoField.ValidValuesMD)
                        {
                            // Keys that are already stored are skipped, so running the update
                            // again does not duplicate valid values.
                            if (existingValues.Contains(validValue.Key)) continue;
                            validValuesMD.Value = validValue.Key;
                            validValuesMD.Description = validValue.Value;
                            validValuesMD.Add();
                        }
                        fieldsMd.DefaultValue = iudoField.DefaultValue;
                        int editSize = iudoField.GetEditSize();
                        if (fieldsMd.EditSize < editSize)
                            fieldsMd.EditSize = editSize;
                        HandleException(fieldsMd.Update());
                    }
                }
                finally
                {
                    Memory.ReleaseComObject(validValuesMD);
                    Memory.ReleaseComObject(fieldsMd);
                }
            }
        }

        /// <summary>
        /// Collects the aliases of the fields flagged IsPrimaryKey into one unique key named "Key"
        /// on tableName, which is used as given, without an '@' prefix. The key is added only when
        /// the element count is greater than one. A failed Add throws TableCreationException
        /// through HandleException.
        /// </summary>
        private void SetPrimaryKeysForTable(List<IUDOField> fields, string tableName)
        {
            IEnumerator enumerator = fields.GetEnumerator();
             UserKeysMD oUserKeysMd=(UserKeysMD)Company.GetBusinessObject(BoObjectTypes.oUserKeys);
            UserKeysMD_Elements oUserKeysMd_Elements = oUserKeysMd.Elements;
            while (enumerator.MoveNext())
            {
                IUDOField field = (IUDOField) enumerator.Current;
                if (field.IsPrimaryKey())
                {
                    oUserKeysMd_Elements.ColumnAlias = field.GetName();
                    oUserKeysMd_Elements.Add();
                }
            }
            oUserKeysMd.TableName = tableName;
            oUserKeysMd.KeyName = "Key";
            oUserKeysMd.Unique = BoYesNoEnum.tYES;
            if (oUserKeysMd_Elements.Count > 1)
            {
                HandleException(oUserKeysMd.Add());
            }
            Memory.ReleaseComObject(oUserKeysMd_Elements);
            Memory.ReleaseComObject(oUserKeysMd);
        }

        /// <summary>
        /// Fills a new UserObjectsMD with the code, name, table and object type, then the optional
        /// log table, every child table with its optional log table, every find column and the flag
        /// settings, and then calls Add. A non-zero Add code throws TableCreationException. The
        /// child table and find column collections are released before their parent object in the
        /// finally.
        /// </summary>
        private void Register(IUDOTable udoTable, BoUTBTableType tableType)
        {
            UserObjectsMD oUserObjectsMd = (UserObjectsMD) Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            UserObjectMD_ChildTables oUserObjectMdChildTables = oUserObjectsMd.ChildTables;
            UserObjectMD_FindColumns oUserObjectMdFindColumns = oUserObjectsMd.FindColumns;
            try
            {
                string name = udoTable.Name;
                oUserObjectsMd.Code = udoTable.RegisteredUDOCode;
                oUserObjectsMd.Name = udoTable.RegisteredUDOName;
                oUserObjectsMd.TableName = name;
                oUserObjectsMd.ObjectType = tableType.Equals(BoUTBTableType.bott_MasterData) ? BoUDOObjType.boud_MasterData : BoUDOObjType.boud_Document;
                if (!string.IsNullOrEmpty(udoTable.ArchiveTableName))
                {
                    oUserObjectsMd.LogTableName = udoTable.ArchiveTableName;
                }
                if (udoTable.HasChildTables())
                {
                    IEnumerator enumerator = udoTable.ChildTables.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // The current line of ChildTables is filled and then Add appends it. Find
                        // columns below follow the same pattern.
                        oUserObjectMdChildTables.TableName = ((IUDOTable) enumerator.Current).Name;
                        if (!string.IsNullOrEmpty(((IUDOTable)enumerator.Current).ArchiveTableName))
                            oUserObjectMdChildTables.LogTableName = ((IUDOTable) enumerator.Current).ArchiveTableName;
                        oUserObjectMdChildTables.Add();
                    }
                }
                if (udoTable.HasFindColumns())
                {
                    IEnumerator enumerator = udoTable.UDOFindColumns.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        oUserObjectMdFindColumns.ColumnAlias = ((IUDOFindColumn) enumerator.Current).GetColumnAlias();
                        oUserObjectMdFindColumns.ColumnDescription = ((IUDOFindColumn) enumerator.Current).
                            GetColumnDescription();
                        oUserObjectMdFindColumns.Add();
                    }
                }
                // All eight settings are copied from the definition as they are; UpdateUDOObject
                // later rewrites only five of the flags.
                oUserObjectsMd.CanCancel = udoTable.CanCancel;
                oUserObjectsMd.CanClose = udoTable.CanClose;
                oUserObjectsMd.CanCreateDefaultForm = udoTable.CanCreateDefaultForm;
                oUserObjectsMd.CanDelete = udoTable.CanDelete;
                oUserObjectsMd.CanFind = udoTable.CanFind;
                oUserObjectsMd.CanLog = udoTable.CanLog;
                oUserObjectsMd.CanYearTransfer = udoTable.CanYearTransfer;
                oUserObjectsMd.ManageSeries = udoTable.ManageSeries;
                HandleException(oUserObjectsMd.Add());
                SaveObjectStructure(ref oUserObjectsMd);
            }
            finally
            {
                Memory.ReleaseComObject(oUserObjectMdFindColumns);
                Memory.ReleaseComObject(oUserObjectMdChildTables);
                Memory.ReleaseComObject(oUserObjectsMd);
            }
        }

        /// <summary>
        /// When the UDO code is not registered, Register creates it with its own separate object.
        /// Otherwise the name and the CanCancel, CanLog, CanYearTransfer, CanDelete and CanFind
        /// flags are overwritten, defined child tables and find columns that are not yet registered
        /// are appended, and Update is called. Nothing registered is removed, and CanClose,
        /// ManageSeries and CanCreateDefaultForm keep their stored values. A non-zero Update code
        /// goes to ExceptionHandler.RegisterError.
        /// </summary>
        private void UpdateUDOObject(IUDOTable udoTable, BoUTBTableType tableType)
        {
            UserObjectsMD oUserObjectsMd =(UserObjectsMD) Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            IUserObjectMD_ChildTables oUserObjectMdChildTables = null;
            IUserObjectMD_FindColumns oUserObjectMdFindColumns = null;
            try
            {
                if (!oUserObjectsMd.GetByKey(udoTable.RegisteredUDOCode))
                {
                    Register(udoTable, udoTable.Type);
                }
                else
                {
                    oUserObjectsMd.Name = udoTable.RegisteredUDOName;
                    oUserObjectsMd.CanCancel = udoTable.CanCancel;
                    oUserObjectsMd.CanLog = udoTable.CanLog;
                    oUserObjectsMd.CanYearTransfer = udoTable.CanYearTransfer;
                    oUserObjectsMd.CanDelete = udoTable.CanDelete;
                    oUserObjectsMd.CanFind = udoTable.CanFind;
                    var tablenames = new List<string>();
                    oUserObjectMdChildTables = oUserObjectsMd.ChildTables;
                    for (int i = 0; i < oUserObjectMdChildTables.Count; i++)
                    {
                        oUserObjectMdChildTables.SetCurrentLine(i);
                        tablenames.Add(oUserObjectMdChildTables.TableName);
                    }
                    // Selects the defined children whose Name is not among the registered table
                    // names, using exact matching.
                    IEnumerable<IUDOTable> toAdd =
                        udoTable.ChildTables.Where((IUDOTable t) => !tablenames.Contains(t.Name));
                    foreach (IUDOTable udoTable1 in toAdd)
                    {
                        // For each missing child, Add appends a new line before its TableName and
                        // LogTableName are written.
                        oUserObjectMdChildTables.Add();
                        oUserObjectMdChildTables.TableName = udoTable1.Name;
                        if (!string.IsNullOrEmpty(udoTable1.ArchiveTableName))
                            oUserObjectMdChildTables.LogTableName = udoTable1.ArchiveTableName;
                        else if (!string.IsNullOrEmpty(udoTable1.Name))
                        {
                            // Without an ArchiveTableName, a log table name is derived from the
                            // child table name. The regex is unanchored and case-insensitive, so
                            // it finds CT_PF_ followed by letters and digits anywhere in the name,
                            // and the captured part is prefixed with CT_PF_A. Example: CT_PF_ORD1
                            // gives CT_PF_AORD1. A name without such a match gets no log table.
                            var m = Regex.Match(oUserObjectMdChildTables.TableName, @"CT_PF_([A-Za-z0-9]+)", RegexOptions.IgnoreCase);

                            if (m.Success)
                            {
                                var code = m.Groups[1].Value;
                                
                                oUserObjectMdChildTables.LogTableName = "CT_PF_A" + code;
                            }
                        }
                    }
                    var udoFindColumnAliases = new List<string>();
                    var udoFindColumnAliasesDB = new List<string>();
                    if (udoTable.UDOFindColumns != null)
                    {
                        foreach (IUDOFindColumn udoFindColumn in udoTable.UDOFindColumns)
                        {
                            if (!string.IsNullOrEmpty(udoFindColumn.GetColumnAlias()))
                                udoFindColumnAliasesDB.Add(udoFindColumn.GetColumnAlias());
                        }
                    }
                    oUserObjectMdFindColumns = oUserObjectsMd.FindColumns;
                    for (int i = 0; i < oUserObjectMdFindColumns.Count; i++)
                    {
                        oUserObjectMdFindColumns.SetCurrentLine(i);
                        if (!string.IsNullOrEmpty(oUserObjectMdFindColumns.ColumnAlias))
                            udoFindColumnAliases.Add(oUserObjectMdFindColumns.ColumnAlias);
                    }
                    // names holds the defined find column aliases that are not registered yet.
                    string[] names = (udoFindColumnAliasesDB.Where(p=>!udoFindColumnAliases.Contains(p))).ToArray();
                    // Positions on the last registered line, so that a non-empty line is followed
                    // by a new one and a blank line is filled in place.
                    oUserObjectMdFindColumns.SetCurrentLine(oUserObjectMdFindColumns.Count - 1);
                    foreach (string aliasName in names)
                    {
                        IEnumerable<IUDOFindColumn> udoFindColumns =
                            udoTable.UDOFindColumns.Where(p => p.GetColumnAlias() == aliasName);
                        // An alias defined more than once matches several columns and is skipped.
                        if (udoFindColumns.Count() == 1)
                        {
                            if (!string.IsNullOrEmpty(oUserObjectMdFindColumns.ColumnAlias))
                                oUserObjectMdFindColumns.Add();
                            oUserObjectMdFindColumns.ColumnAlias = udoFindColumns.First().GetColumnAlias();
                            oUserObjectMdFindColumns.ColumnDescription = udoFindColumns.First().GetColumnDescription();
                            oUserObjectMdFindColumns.Add();
                        }
                    }
                    int result = oUserObjectsMd.Update();
                    if (result != 0)
                    {
                        string error = ConnectionHolder.Company.GetLastErrorDescription();
                        string message = "Error in Update UDO {0} sap message {1}";
                        ExceptionHandler.RegisterError(
                            string.Format(message, udoTable.RegisteredUDOCode + ":" + udoTable.RegisteredUDOName, error),
                            true);
                    }
                }
            }
            finally
            {
                Memory.ReleaseComObject(oUserObjectMdChildTables);
                Memory.ReleaseComObject(oUserObjectMdFindColumns);
                Memory.ReleaseComObject(oUserObjectsMd);
            }
        }

        private void Update(IUDOTable udoTable, BoUTBTableType tableType)
        {
            UpdateUDOObject(udoTable, tableType);
        }

        /// <summary>
        /// Only master data and document tables get a UDO registration; other table types stop
        /// after the table, its fields and its keys.
        /// </summary>
        private bool CallRegisterUDO(BoUTBTableType tableType)
        {
            if (tableType.Equals(BoUTBTableType.bott_MasterData) || tableType.Equals(BoUTBTableType.bott_Document))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the object's hash code into a local and returns without changing the object.
        /// </summary>
        private void SaveObjectStructure(ref UserObjectsMD UserObject)
        {
            int a = UserObject.GetHashCode();
        }

        /// <summary>
        /// Turns a non-zero DI return code into a TableCreationException carrying the message from
        /// Company.GetLastError; the numeric error code is read but not included. A zero code
        /// returns silently.
        /// </summary>
        private void HandleException(int errorCode)
        {
            if (errorCode != 0)
            {
                int num;
                string errMsg;
                Company.GetLastError(out num, out errMsg);
                throw new TableCreationException(errMsg);
            }
        }

        private static void DisposeResources()
        {
        }

        /// <summary>
        /// Returns true when some string in list1 is missing from list2, using exact,
        /// case-sensitive matching. An empty list1 always gives false, and extra entries in list2
        /// are ignored.
        /// </summary>
        private bool CheckUpdateNeed(List<string> list1, List<string> list2)
        {
            foreach (string s in list1)
            {
                if (!list2.Contains(s))
                    return true;
            }
            return false;
        }
    }
}
