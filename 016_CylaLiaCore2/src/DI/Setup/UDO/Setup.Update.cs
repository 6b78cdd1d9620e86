/*
 * Applies a prepared set of database changes in a fixed order and gathers failures into one
 * Result. Update first creates and alters user fields, then handles authorizations. It then runs
 * per-table steps that look up each listed type name in TablesToCheck and call that object's
 * before, main and after hooks. Layouts, reports, dictionaries, query categories, queries, alerts
 * and formatted searches follow. The work lists and the company, Token and connection state are
 * members of the partial class, shared by Update and the two field helpers. Most failures are
 * recorded and the run goes on, but exceptions from the plain loops leave Update, and a
 * CiticalTableCreationException ends the process.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Exceptions;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.DI.Setup.UDO
{
    public partial class Setup
    {
        /// <summary>
        /// Returns a Result whose errors list every step that failed but was caught, so the caller
        /// has to inspect it rather than rely on an exception for those steps.
        /// </summary>
        public Result Update()
        {
            var result = new Result();
            {
                try
                {
                    int progressValue = 0;
                    if (CreateProgressBar) 
                    {
                        List<string> users = global::CylaLia.Core2.DI.Tools.SettingsUDFVisibilityTools.GetAllUsers(Token);
                        progressValue = users.Count;
                    }
                    // Field creation runs before field updates. An exception from either skips the
                    // rest of both and is recorded as one error, and the later steps still run.
                    try
                    {
                        // When the connection type is UIDI, the DI connection is renewed before
                        // any user field metadata is changed.
                        if (ConnectionHolder.ConType == BaseLayer.Connection.ConnectionType.UIDI)
                            ConnectionManager.GetConnection(Token).ReconnectDI();
                        if (UserfFieldsToInstall.Count > 0)
                        {
                            CreateCustomFields();
                        }
                        if (UserfFieldsToUpdate.Count > 0)
                        {
                            UpdateCustomFields();
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(new Error(ex.Message));
                    }

                    // These loops have no try of their own, so an exception here leaves Update
                    // without running any later step.
                    foreach (AuthorizationInfo x in AuthorizationsToInstall) x.Install();
                    foreach (AuthorizationInfo x in AuthorizationsToUpdate) x.Update();
                    foreach (UDOManager x in DocumentAuthorizationsToInstall) x.InstallDocumentAuthorization();
                    foreach (UDOManager x in DocumentAuthorizationsToUpdate) x.UpdateDocumentAuthorization();
                    // Renews the DI connection again, so the table steps below start on a fresh
                    // connection after the field and authorization work.
                    ConnectionManager.GetConnection(Token).ReconnectDI();
                    // Each name is handled in its own try, so one failing table is recorded as an
                    // error and the next one still runs.
                    foreach (string item in TablesToInstal)
                    {
                        try
                        {
                            // Names are matched against the full runtime type name of the objects
                            // in TablesToCheck. A name with no match is skipped without an error,
                            // and a matched object that is not a UDOManager fails the cast, which
                            // is recorded as an error.
                            var currentTable = TablesToCheck.FirstOrDefault(x => x.GetType().FullName.Equals(item));
                            if (currentTable is not null)
                            {
                                var t = (UDOManager)currentTable;
                                // The value returned by the before hook is passed unchanged to the
                                // after hook. Both hooks receive the current database number and
                                // the solution's database version.
                                var beforeData = t.BeforeInstall(Current_DB_Number, BaseLibInformation.SolutionDBVersion);
                                // A new table is registered and given its document authorization
                                // before its after hook runs.
                                t.Register();
                                t.InstallDocumentAuthorization();
                                t.AfterInstall(Current_DB_Number, BaseLibInformation.SolutionDBVersion, beforeData);
                            }
                        }

                        catch (Exception ex)
                        {
                            result.Add(new Error(ex.Message));
                        }
                    }
                    // Uses the same lookup and per-item error handling as the install loop. Tables
                    // go through install, then structure update, default values, keys and finally
                    // UDO update.
                    foreach (string item in TablesToUpdate)
                    {
                        try
                        {
                            var currentTable = TablesToCheck.FirstOrDefault(x => x.GetType().FullName.Equals(item));
                            if (currentTable is not null)
                            {
                                var t = (UDOManager)currentTable;
                                var beforeData = t.BeforeUpdateTable(Current_DB_Number, BaseLibInformation.SolutionDBVersion);
                                t.UpdateTable();
                                t.AfterUpdateTable(Current_DB_Number, BaseLibInformation.SolutionDBVersion, beforeData);
                            }
                        }

                        catch (Exception ex)
                        {
                            result.Add(new Error(ex.Message));
                        }
                    }
                    foreach (string item in TablesToUpdateFieldsDefaultValue)
                    {
                        try
                        {
                            var currentTable = TablesToCheck.FirstOrDefault(x => x.GetType().FullName.Equals(item));
                            if (currentTable is not null)
                            {
                                var t = (UDOManager)currentTable;
                                // Only default values are refreshed here, with no before or after
                                // hook.
                                t.UpdateTableFieldsDefaultValue();
                            }
                        }

                        catch (Exception ex)
                        {
                            result.Add(new Error(ex.Message));
                        }
                    }
                    foreach (string item in KeystToUpdate)
                    {
                        try
                        {
                            var currentTable = TablesToCheck.FirstOrDefault(x => x.GetType().FullName.Equals(item));
                            if (currentTable is not null)
                            {
                                var t = (UDOManager)currentTable;
                                var beforeData = t.BeforeUpdateTableKeys(Current_DB_Number, BaseLibInformation.SolutionDBVersion);
                                t.UpdateTableKeys();
                                t.AfterUpdateTableKeys(Current_DB_Number, BaseLibInformation.SolutionDBVersion, beforeData);
                            }
                        }

                        catch (Exception ex)
                        {
                            result.Add(new Error(ex.Message));
                        }
                    }
                    foreach (string item in TablesToUpdateUdo)
                    {
                        try
                        {
                            var currentTable = TablesToCheck.FirstOrDefault(x => x.GetType().FullName.Equals(item));
                            if (currentTable is not null)
                            {
                                var t = (UDOManager)currentTable;
                                var beforeData = t.BeforeUpdateUdo(Current_DB_Number, BaseLibInformation.SolutionDBVersion);
                                t.UpdateUDO();
                                t.AfterUpdateUDO(Current_DB_Number, BaseLibInformation.SolutionDBVersion, beforeData);
                            }
                        }
                        catch (CiticalTableCreationException) 
                        {
                            // This exception is not recorded as an error. Any open transaction is
                            // committed and the process exits with code -1, so no later step runs
                            // and Update never returns.
                            if (ConnectionHolder.InTransaction("")) ConnectionHolder.EndTransaction("", BoWfTransOpt.wf_Commit);
                            Environment.Exit(-1);
                        }
                        catch (Exception ex)
                        {
                            result.Add(new Error(ex.Message));
                        }
                    }
                    // Layouts, reports and dictionaries are applied after all table work. For
                    // reports, updates run before installs.
                    foreach (UDOManager x in DocumentLayoutsToInstall) x.InstallDocumentLayout();
                    foreach (UDOManager x in DocumentLayoutsToUpdate) x.UpdateDocumentLayout();

                    foreach (ReportLayoutInfo x in ReportsToUpdate) x.Update();
                    foreach (ReportLayoutInfo x in ReportsToInstall) x.Install();

                    foreach (SimpleDictionary x in DictionariesToInstall) x.Install(Token);
                    foreach (SimpleDictionary x in DictionariesToUpdate) x.UpdateUDO(Token);

                    // Query categories are installed before queries. Each install returns its own
                    // Result, and only unsuccessful ones have their errors copied into the overall
                    // result.
                    foreach (QueryCategory x in QCToInstall)
                    {
                        Result tmp_result = x.Install();
                        if (!tmp_result.Success) result.Errors.AddRange(tmp_result.Errors);
                    }

                    foreach (Query x in QueryToInstall)
                    {
                        Result tmpResult = x.Install();
                        if (!tmpResult.Success) result.Errors.AddRange(tmpResult.Errors);
                    }

                    foreach (Alert x in AlertsToInstall)
                    {
                        Result tmpResult = x.Install();
                        if (!tmpResult.Success) result.Errors.AddRange(tmpResult.Errors);
                    }

                    foreach (FormattedSearch x in FSToInstall)
                    {
                        Result tmpResult = x.Install();
                        if (!tmpResult.Success) result.Errors.AddRange(tmpResult.Errors);
                    }

                    // If ExceptionHandler holds errors and no progress bar is used, they are
                    // thrown as one exception. With a progress bar, Update ends normally and
                    // returns result.
                    if (ExceptionHandler.Count > 0)
                        if (CreateProgressBar) { }
                        else throw new Exception("ErrorDuringInstallation" + Environment.NewLine + ExceptionHandler.GetErrors(true));

                }
                finally
                {
                }

            }
            return result;
        }

        private void ShowDebugMessage()
        {
        }

        /// <summary>
        /// Alters each field in UserfFieldsToUpdate through a DI user field object loaded by table
        /// name and field ID. It never removes valid values or shrinks a field's size.
        /// </summary>
        private void UpdateCustomFields()
        {
            try
            {
                IEnumerator item = UserfFieldsToUpdate.GetEnumerator();
                while (item.MoveNext())
                {
                    // A fresh UserFieldsMD is taken for each field and released after its update,
                    // and also before throwing, so no field object is kept across iterations.
                    UserFieldsMD field = company.GetBusinessObject(BoObjectTypes.oUserFields) as UserFieldsMD;
                    var fieldToUpdate = item.Current as ICustomField;
                    field.GetByKey(fieldToUpdate.GetTableName(), fieldToUpdate.FieldID);
                    int fieldSize = fieldToUpdate.GetEditSize();
                    // The edit size only grows: with 20 stored and 10 requested it stays 20, and
                    // with 30 requested it becomes 30.
                    if (field.EditSize < fieldSize) field.EditSize = fieldSize;
                    field.Mandatory = fieldToUpdate.Mandatory;
                    ValidValuesMD valid = field.ValidValues;
                    // Collects the values already defined so that only missing ones are added. For
                    // example, stored A, B, C and wanted A, B, D adds only D and keeps C.
                    var existingValues = new HashSet<string>();
                    for (int i = 0; i < valid.Count; i++)
                    {
                        valid.SetCurrentLine(i);
                        existingValues.Add(valid.Value);
                    }
                    // Moves to the last line so that its value can be checked before anything is
                    // written.
                    valid.SetCurrentLine(valid.Count - 1);
                    // A list holding a single empty line reuses that line for the first new value.
                    // Otherwise a new line is opened first, so the last existing value is not
                    // overwritten.
                    if (valid.Count > 1 || (valid.Count == 1 && !string.IsNullOrEmpty(valid.Value))) valid.Add();
                    foreach (KeyValuePair<string, string> m in fieldToUpdate.ValidValuesMD)
                    {
                        if (existingValues.Contains(m.Key)) continue;
                        valid.Value = m.Key;
                        valid.Description = m.Value;
                        valid.Add();
                    }
                    // The default value and the mandatory flag are always overwritten from the
                    // definition, unlike the edit size, which only grows.
                    field.DefaultValue = fieldToUpdate.DefaultValue;
                    // A non-zero return code means the update failed; the error text is raised as
                    // an exception, which skips the remaining fields.
                    int res = field.Update();
                    if (res != 0)
                    {
                        string msg = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                        global::CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(field);
                        throw new Exception(msg);
                    }
                    global::CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(field);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Adds each field in UserfFieldsToInstall as a new user field. It copies table, name,
        /// description, type, subtype, size, mandatory flag, valid values and default from the
        /// field's ICustomField definition.
        /// </summary>
        private void CreateCustomFields()
        {
            try
            {
                IEnumerator item = UserfFieldsToInstall.GetEnumerator();
                while (item.MoveNext())
                {
                    UserFieldsMD field = company.GetBusinessObject(BoObjectTypes.oUserFields) as UserFieldsMD;
                    field.TableName = ((ICustomField)item.Current).GetTableName();
                    field.Name = ((ICustomField)item.Current).GetName();
                    field.Description = ((ICustomField)item.Current).GetDescription();
                    field.Type = ((ICustomField)item.Current).GetType();
                    field.SubType = ((ICustomField)item.Current).GetSubType();
                    int fieldSize = ((ICustomField)item.Current).GetEditSize();
                    // As in updates, the edit size is only raised and never set below the object's
                    // current value.
                    if (field.EditSize < fieldSize) field.EditSize = fieldSize;
                    field.Mandatory = ((ICustomField)item.Current).Mandatory;
                    ValidValuesMD valid = field.ValidValues;
                    // Each pair becomes one valid value, with the key as value and the pair's
                    // value as description. The current line is filled, then Add stores it and
                    // opens the next.
                    foreach (KeyValuePair<string, string> m in ((ICustomField)item.Current).ValidValuesMD)
                    {
                        valid.Value = m.Key;
                        valid.Description = m.Value;
                        valid.Add();
                    }
                    field.DefaultValue = ((ICustomField)item.Current).DefaultValue;
                    // A non-zero return code means the field was not created; as with updates, the
                    // error text is raised as an exception.
                    int res = field.Add();
                    if (res != 0)
                    {
                        string msg = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                        // Both the valid values object and the field object are released on
                        // failure, before the error text is thrown, and likewise after a
                        // successful add.
                        global::CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(valid);
                        global::CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(field);
                        throw new Exception(msg);
                    }
                    global::CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(valid);
                    global::CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(field);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
