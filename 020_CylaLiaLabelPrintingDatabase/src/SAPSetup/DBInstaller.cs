/*
 * Creates or updates the user tables, user fields and user-defined objects for label printing in
 * an SAP Business One company, using DI API objects taken from the shared connection. BuildDB runs
 * three passes in a fixed order: tables, then fields, then objects. Each pass takes its
 * definitions from a builder class and checks what already exists before it adds or updates
 * anything. Each DI API metadata object is fetched when needed and released in a finally block. A
 * failed Add or Update is turned into an exception by DIHandleFailure and logged, so one bad
 * definition does not stop the rest of the pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Services;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Database.SAPDBSetup;
using CylaLia.LabelPrinting.Database.SAPDBSetup.Fields;
using CylaLia.LabelPrinting.Database.SAPDBSetup.Infrastructure;
using CylaLia.LabelPrinting.Database.SAPDBSetup.Interfaces;


namespace CylaLia.LabelPrinting.Database.SAPSetup
{
    /// <summary>
    /// Holds no state except the connection, which must be set before any method is called, because
    /// every DI API call goes through connection.oCompany.
    /// </summary>
    public class DBInstaller
    {
        /// <summary>The company the user tables, fields and objects are created in.</summary>
        public SapDbConnection connection;

        /// <summary>
        /// Runs the passes in this order because fields name the table they belong to and objects
        /// name their table and find columns. If a pass throws, the later passes do not run and the
        /// exception reaches the caller.
        /// </summary>
        public void BuildDB()
        {
            try
            {
                CreateUpdateUserTables();
                CreateUpdateUserFields();
                CreateUpdateUserObjects();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Adds only the tables that are missing. A table that already exists keeps its type and
        /// description even if the builder's definition has changed.
        /// </summary>
        private void CreateUpdateUserTables()
        {
            SAPbobsCOM.UserTablesMD oUserTables = null;

            try
            {
                // One metadata object is reused for every table and released once, in the finally
                // block.
                oUserTables = DIGetTableManager();

                var tables = TableBuilder.BuildTables();

                foreach (DbTable table in tables)
                {
                    // A true result means the table is found and nothing is written for it. A
                    // false result leaves the object ready to be filled in as a new table.
                    if (!oUserTables.GetByKey(table.Name))
                    {
                        oUserTables.TableName = table.Name;
                        oUserTables.TableType = table.TableType;
                        oUserTables.TableDescription = table.Description;

                        // A failed Add is logged and the loop moves on, so the remaining tables
                        // are still attempted.
                        try
                        {
                            DIHandleFailure(oUserTables.Add());
                        }
                        catch (Exception ex)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while adding tables."));
                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                Memory.ReleaseComObject(oUserTables);
            }
        }
        /// <summary>
        /// Gathers the field definitions of all thirteen builders into one list and then either
        /// creates or updates each field.
        /// </summary>
        private void CreateUpdateUserFields()
        {
            List<DBField> fields = new List<DBField>();

            fields.AddRange(FieldBuilder.BuildConfigurationFields());
            fields.AddRange(FieldBuilder.BuildTemplateDefinitionFields());
            fields.AddRange(FieldBuilder.BuildTemplateRulesFields());
            fields.AddRange(FieldBuilder.BuildParameterMapperFields());
            fields.AddRange(FieldBuilder.BuildTransactionTypesFields());
            fields.AddRange(FieldBuilder.BuildEventTriggersFields());
            fields.AddRange(FieldBuilder.BuildEmployeesFields());
            fields.AddRange(FieldBuilder.BuildUsersFields());
            fields.AddRange(FieldBuilder.BuildRequestQueryFields());
            fields.AddRange(FieldBuilder.BuildReportDocumentRulesFields());
            fields.AddRange(FieldBuilder.BuildReportDocumentCustomRulesFields());
            fields.AddRange(FieldBuilder.BuildReportParameterMapperFields());
            fields.AddRange(FieldBuilder.BuildAutoTriggersFields());

            foreach (var field in fields)
            {
                // A fresh field metadata object is fetched for each field and released at the end
                // of that same iteration.
                SAPbobsCOM.UserFieldsMD oUserFields = null;

                try
                {
                    oUserFields = DIGetFieldManager();

                    // GetFieldID returns 0 when the lookup finds no row and -1 when the lookup
                    // throws.
                    int fieldId = GetFieldID(field.TableName, field.Name);

                    // new field
                    if (fieldId == 0 || !oUserFields.GetByKey(field.TableName, fieldId))
                    {
                        oUserFields.TableName = field.TableName;
                        oUserFields.Name = field.Name;
                        oUserFields.Description = field.Description;
                        oUserFields.Type = field.Type;
                        oUserFields.SubType = field.SubType;

                        // EditSize and LinkedTable are only set when the definition gives them, so
                        // zero or empty values leave the DI API defaults in place.
                        if (field.EditSize > 0)
                        {
                            oUserFields.EditSize = field.EditSize;
                        }
                        if (!string.IsNullOrEmpty(field.LinkedTable))
                        {
                            oUserFields.LinkedTable = field.LinkedTable;
                        }
                        if (field.ValidValues != null)
                        {
                            // Each pair is written as one valid-values line. The dictionary key
                            // becomes the stored value and the dictionary value becomes its
                            // description.
                            foreach (var validValue in field.ValidValues)
                            {
                                oUserFields.ValidValues.Value = validValue.Key;
                                oUserFields.ValidValues.Description = validValue.Value;
                                oUserFields.ValidValues.Add();
                            }
                        }



                        // add field
                        try
                        {
                            DIHandleFailure(oUserFields.Add());
                        }
                        catch (Exception ex)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while creating user field."));
                        }
                    }
                    else
                    {
                        // TableName and Name are not assigned here because GetByKey has already
                        // loaded them for the existing field.
                        oUserFields.Description = field.Description;
                        oUserFields.Type = field.Type;
                        oUserFields.SubType = field.SubType;

                        if (field.EditSize > 0)
                        {
                            oUserFields.EditSize = field.EditSize;
                        }
                        if (!string.IsNullOrEmpty(field.LinkedTable))
                        {
                            oUserFields.LinkedTable = field.LinkedTable;
                        }
                        if (field.ValidValues != null)
                        {
                            var validValuesToInsert = field.ValidValues as Dictionary<string, string>;

                            // delete the existing valid values
                            for (int line = oUserFields.ValidValues.Count - 1; line >= 0; line--)
                            {
                                oUserFields.ValidValues.SetCurrentLine(line);
                                oUserFields.ValidValues.Delete();
                            }

                            foreach (var validValue in validValuesToInsert)
                            {
                                oUserFields.ValidValues.Value = validValue.Key;
                                oUserFields.ValidValues.Description = validValue.Value;
                                oUserFields.ValidValues.Add();
                            }
                        }
                        // A failed Update is logged and the loop continues with the next field.
                        try
                        {
                            DIHandleFailure(oUserFields.Update());
                        }
                        catch (Exception ex)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while updating user field."));
                        }
                    }
                }
                catch (Exception)
                {
                    // Errors outside Add and Update, such as fetching the manager or loading the
                    // field, stop the whole pass.
                    throw;
                }
                finally
                {
                    Memory.ReleaseComObject(oUserFields);
                }
            }
        }
        /// <summary>
        /// Pairs each of the eleven user-defined object definitions with its find columns. Each
        /// object is created with all its columns, or, if it already exists, gets only the columns
        /// it is missing.
        /// </summary>
        private void CreateUpdateUserObjects()
        {
            SAPbobsCOM.UserObjectsMD oUserObject = null;
            SAPbobsCOM.UserObjectMD_FindColumns oFC = null;

            List<KeyValuePair<DbUdo, IEnumerable<DbFindField>>> objectsToCreate = new List<KeyValuePair<DbUdo, IEnumerable<DbFindField>>>();

            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildConfigurationUdo(), UDOBuilder.BuildConfigurationFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildParameterMapperUdo(), UDOBuilder.BuildParameterMapperFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildTemplateDefinitionUdo(), UDOBuilder.BuildTemplateDefinitionFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildTemplateRulesnUdo(), UDOBuilder.BuildTemplateRulesFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildTransactionTypesUdo(), UDOBuilder.BuildTransactionTypesFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildEventTriggersUdo(), UDOBuilder.BuildEventTriggersFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildRequestQueriesUdo(), UDOBuilder.BuildRequestQueriesFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildReportDocumentRulesUdo(), UDOBuilder.BuildReportDocumentRulesFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildReportDocumentCustomRulesUdo(), UDOBuilder.BuildReportDocumentCustomRulesFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildReportParameterMapperUdo(), UDOBuilder.BuildReportParameterMapperFindFields()));
            objectsToCreate.Add(new KeyValuePair<DbUdo, IEnumerable<DbFindField>>(UDOBuilder.BuildAutoTriggersUdo(), UDOBuilder.BuildAutoTriggersFindFields()));
            foreach (var udoObject in objectsToCreate)
            {
                try
                {
                    // The object manager is fetched again on each iteration and released, together
                    // with its find-columns collection, in the finally block.
                    oUserObject = DIGetUserObjectManager();
                    if (!oUserObject.GetByKey(udoObject.Key.Code))
                    {
                        // These properties are written only when the object is created. For an
                        // existing object only its find columns are changed.
                        oUserObject.TableName = udoObject.Key.TableName;
                        oUserObject.Code = udoObject.Key.Code;
                        oUserObject.Name = udoObject.Key.Name;
                        oUserObject.ObjectType = udoObject.Key.ObjectType;
                        oUserObject.CanCancel = udoObject.Key.CanCancel;
                        oUserObject.CanClose = udoObject.Key.CanClose;
                        oUserObject.ManageSeries = udoObject.Key.ManageSeries;
                        oUserObject.CanFind = udoObject.Key.CanFind;
                        oUserObject.CanLog = udoObject.Key.CanLog;
                        oUserObject.LogTableName = udoObject.Key.LogTableName;
                        oFC = oUserObject.FindColumns;

                        IEnumerable<DbFindField> findFields = udoObject.Value;
                        foreach (DbFindField findField in findFields)
                        {
                            // Each column is written to the current line and then Add is called to
                            // move on to a new line.
                            oFC.ColumnAlias = findField.ColumnAlias;
                            oFC.ColumnDescription = findField.ColumnDescription;
                            oFC.Add();
                        }

                        try
                        {
                            DIHandleFailure(oUserObject.Add());
                        }
                        catch (Exception ex)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while adding user object."));
                        }
                    }
                    else
                    {
                        oFC = oUserObject.FindColumns;
                        IEnumerable<DbFindField> findFields = udoObject.Value;
                        List<string> findFieldsLoaded = new List<string>();

                        // Collects the aliases that are already stored. When this loop ends, the
                        // current line is the last one.
                        for (int line = 0; line < oFC.Count; line++)
                        {
                            oFC.SetCurrentLine(line);
                            findFieldsLoaded.Add(oFC.ColumnAlias);
                        }

                        foreach (DbFindField findField in findFields)
                        {
                            if (!findFieldsLoaded.Contains(findField.ColumnAlias))
                            {
                                // If the current line already holds an alias, Add opens a new
                                // blank line first, so the existing column is not overwritten.
                                if (!string.IsNullOrEmpty(oFC.ColumnAlias))
                                {
                                    oFC.Add();
                                }
                                oFC.ColumnAlias = findField.ColumnAlias;
                                oFC.ColumnDescription = findField.ColumnDescription;
                                oFC.Add();
                            }
                        }

                        try
                        {
                            DIHandleFailure(oUserObject.Update());
                        }
                        catch (Exception ex)
                        {

                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while updating user object."));
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any error other than a failed Add or Update is logged and rethrown, which
                    // ends the pass at this object.
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while finding field id."));
                    throw;
                }
                finally
                {
                    Memory.ReleaseComObject(oFC);
                    Memory.ReleaseComObject(oUserObject);
                }
            }
        }
        /// <summary>
        /// Looks up the DocEntry of the row in the given table whose U_Name equals templateName.
        /// The command comes from the factory, and the current database name is set on it. Returns
        /// 0 when no row matches and -1 when any step throws.
        /// </summary>
        private int GetTemplateCode(string table, string templateName)
        {
            int ret = 0;
            SAPbobsCOM.Recordset rs = null;

            try
            {
                var commandParams = new CommandParams()
                {
                    TableName = table,
                    dbType = SingletonBaseClass<CylaLia.LabelPrinting.Core.Profile.CurrentProfile>.Instance.DbType

                };
                using (var lookupDir = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetTemplateCode(commandParams))
                {

                    rs = DIGetRecordSet();
                    // The factory command is used as SAPParameters. If it is not that type,
                    // command is null, the next line throws, and the method returns -1.
                    SAPParameters command = lookupDir as SAPParameters;
                    command.TableName = table;
                    ((CylaLia.LabelPrinting.Core.Database.IParameterList)command).DatabaseName = SingletonBaseClass<CylaLia.LabelPrinting.Core.Profile.CurrentProfile>.Instance.CurrentSAPDatabaseName;

                    command.BaseParameters = new List<CylaLia.LabelPrinting.Core.Database.BaseParameters>();
                    command.BaseParameters.Add(new CylaLia.LabelPrinting.Core.Database.BaseParameters() { Name = "U_Name", ParameterType = typeof(string), Value = templateName });


                    rs = lookupDir.Execute();

                    if (!rs.EoF)
                    {
                        // Only the first row of the result is read.
                        ret = Convert.ToInt32(rs.Fields.Item("DocEntry").Value.ToString());
                    }
                    return ret;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Asks the database for the numeric field id of the field named fieldID in table tableID.
        /// CreateUpdateUserFields uses this to decide between creating and updating a field.
        /// </summary>
        private int GetFieldID(string tableID, string fieldID)
        {
            int ret = 0;
            SAPbobsCOM.Recordset rs = null;

            try
            {
                var commandParams = new CommandParams()
                {
                    TableName = tableID,
                    dbType = SingletonBaseClass<CylaLia.LabelPrinting.Core.Profile.CurrentProfile>.Instance.DbType

                };

                using (var lookupDir = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetFieldId(commandParams))
                {


                    rs = DIGetRecordSet();
                    SAPParameters command = lookupDir as SAPParameters;
                    // Hands the freshly fetched recordset to the command before it is executed.
                    command.rs = rs;
                    command.TableName = tableID;
                    ((CylaLia.LabelPrinting.Core.Database.IParameterList)command).DatabaseName = SingletonBaseClass<CylaLia.LabelPrinting.Core.Profile.CurrentProfile>.Instance.CurrentSAPDatabaseName;

                    command.BaseParameters = new List<CylaLia.LabelPrinting.Core.Database.BaseParameters>();
                    // The parameter name is FieldId, but the value read back comes from the
                    // FieldID column of the result.
                    command.BaseParameters.Add(new CylaLia.LabelPrinting.Core.Database.BaseParameters() { Name = "FieldId", ParameterType = typeof(string), Value = fieldID });

                    rs = lookupDir.Execute();

                    if (!rs.EoF)
                    {
                        ret = Convert.ToInt32(rs.Fields.Item("FieldID").Value.ToString());
                    }
                    return ret;
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing column or a value that cannot be converted, is
                // reported as -1 and not rethrown.
                return -1;
            }
        }
        /// <summary>
        /// Returns whether the company already has a user table with this name. Errors are not
        /// caught here and reach the caller, but the metadata object is still released.
        /// </summary>
        public bool IsTableCreated(string tablename)
        {
            SAPbobsCOM.UserTablesMD oUserTables = null;
            try
            {
                oUserTables = DIGetTableManager();
                var ret = oUserTables.GetByKey(tablename);
                return ret;
            }
            finally
            {
                Memory.ReleaseComObject(oUserTables);
            }
        }
        /// <summary>
        /// A result of 0 means success and does nothing. Any other result reads the company's last
        /// error code and description and throws them as one message in the form code, colon,
        /// space, description.
        /// </summary>
        private void DIHandleFailure(int resultCode)
        {
            if (resultCode != 0)
            {
                var oCompany = connection.oCompany;
                string errorCode, errorDescription;
                errorCode = oCompany.GetLastErrorCode().ToString();
                errorDescription = oCompany.GetLastErrorDescription();
                throw new Exception(errorCode.ToString() + ": " + errorDescription);
            }
        }
        /// <summary>
        /// Each of these helpers returns a new business object of the requested kind from the
        /// company, and the caller is responsible for releasing it.
        /// </summary>
        private SAPbobsCOM.UserTablesMD DIGetTableManager()
        {
            try
            {
                return connection.oCompany.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserTables) as SAPbobsCOM.UserTablesMD;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private SAPbobsCOM.UserFieldsMD DIGetFieldManager()
        {
            try
            {
                return connection.oCompany.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserFields) as SAPbobsCOM.UserFieldsMD;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private SAPbobsCOM.Recordset DIGetRecordSet()
        {
            try
            {
                // Recordsets are obtained this way for both lookup methods.
                return connection.oCompany.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private SAPbobsCOM.UserObjectsMD DIGetUserObjectManager()
        {
            try
            {
                // Used once per object in CreateUpdateUserObjects. Each call gives a separate
                // metadata object.
                return connection.oCompany.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserObjectsMD) as SAPbobsCOM.UserObjectsMD;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
