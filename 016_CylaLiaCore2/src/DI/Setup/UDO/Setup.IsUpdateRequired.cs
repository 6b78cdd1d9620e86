/*
 * Decides whether the add-on's database objects need installing or updating, and records what must
 * be done. IsUpdateRequired and IsUpdateRequiredNew run the same sequence on the shared Setup
 * instance: optionally read the current database version, then check user fields, tables,
 * dictionaries, reports, authorizations, custom actions, query categories, queries, formatted
 * searches and alerts. The checks share one StringBuilder log and put pending items into the
 * instance's ...ToInstall, ...ToUpdate and ActionsToExecute collections, which hold the findings
 * after the call returns. The result is true when any check found work, and the log goes to the
 * event log whether the scan succeeds or throws.
 */
using CylaLia.Core2.DI.Setup.Actions;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.Exceptions;
using System;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.Core2.DI.Setup.UDO
{
    public partial class Setup
    {
        /// <summary>
        /// Scans every kind of add-on object and reports whether anything must be installed or
        /// updated; the pending work is left in the ...ToInstall/...ToUpdate/ToExecute lists for
        /// the installer to act on. Any exception is written to the event log together with the
        /// partial log and then rethrown to the caller.
        /// </summary>
        public bool IsUpdateRequired(bool CheckDBVersion = true)
        {
            // The log starts with a local timestamp header. The StringBuilder is passed by ref
            // into the user-field and table checks, so their messages land in the same text that
            // is written to the event log at the end or in the catch.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ProcessForce installation log (" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "):");
            sb.AppendLine();
            // Starts false. After the user-field check assigns it, it is only ever set to true, so
            // any single finding makes the method return true.
            var result = false;
            try
            {
                // When CheckDBVersion is false the database is not queried, and Current_DB_Number
                // keeps whatever value the instance already holds. The custom-action filter
                // further down still compares against that value.
                if (CheckDBVersion)
                    this.Current_DB_Number = BaseLibInformation.GetCurrentDBVersion(Token);

                // These collections are recreated on every call, so a second scan does not keep
                // items from the first. The dictionary, report and authorization lists are
                // recreated just before their own loops. The table name lists filled in the switch
                // below (TablesToUpdate, TablesToInstal and the others) are only appended to here,
                // so they also keep whatever they held before the call.
                DocumentLayoutsToInstall = new List<object>();
                DocumentLayoutsToUpdate = new List<object>();
                DocumentAuthorizationsToInstall = new List<object>();
                DocumentAuthorizationsToUpdate = new List<object>();
                ActionsToExecute = new List<SetupCustomAction>();
                this.QCToInstall = new List<QueryCategory>();
                this.QueryToInstall = new List<Query>();
                this.AlertsToInstall = new List<Alert>();
                this.FSToInstall = new List<FormattedSearch>();

                // Assigned rather than combined because nothing has been found yet. Its answer
                // becomes the starting value, which later steps can raise to true but never lower.
                result = CheckForUserFieldsToInstall(ref sb);

                // Flags an update on version alone. For example, Current_DB_Number 12 against
                // SolutionDBVersion 13 sets result and logs both numbers, while 13 against 13 adds
                // nothing. The CheckDBVersion test keeps this comparison off when the version was
                // not read in this call.
                if ((this.Current_DB_Number < BaseLibInformation.SolutionDBVersion) && CheckDBVersion)
                {
                    result = true;
                    sb.AppendFormat(
                                             "- Current database version ({0}) is lower than the installation database version ({1}).",
                                             this.Current_DB_Number,
                                             BaseLibInformation.SolutionDBVersion);
                    sb.AppendLine();
                }

                // A table manager can report several update types at once, so one table's type
                // name may go into several lists in a single pass, one entry per reported type.
                foreach (var item in TablesToCheck)
                {
                    // The cast throws for any entry that is not a UDOManager, and the catch then
                    // logs and rethrows the exception.
                    UDOManager MgTbl = (UDOManager)item;
                    // The manager appends its own diagnostic lines to sb while deciding, and the
                    // returned list drives the switch below.
                    List<UpdateType> ListOfNeededUpdates = MgTbl.CheckUpdateNeed(ref sb);
                    foreach (UpdateType u in ListOfNeededUpdates)
                    {
                        switch (u)
                        {
                            // NoUpdate, and any UpdateType value without a case here, leaves the
                            // result and all lists unchanged.
                            case UpdateType.NoUpdate:
                                break;
                            case UpdateType.UpdateTable:
                                result = true;
                                // The lists keep the namespace-qualified FullName of the manager's
                                // runtime type, while the log line uses the short Name, so the log
                                // text and the list entries differ for the same table.
                                TablesToUpdate.Add(item.GetType().FullName);
                                sb.AppendFormat(
                                                         "- \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.UpdateFieldsDefaultValue:
                                result = true;
                                TablesToUpdateFieldsDefaultValue.Add(item.GetType().FullName);
                                sb.AppendFormat(
                                                         "- Default values of \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.UpdateUDO:
                                TablesToUpdateUdo.Add(item.GetType().FullName);
                                result = true;
                                sb.AppendFormat(
                                                         "- The structure of UDO object of \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.Install:
                                TablesToInstal.Add(item.GetType().FullName);
                                result = true;
                                sb.AppendFormat(
                                                         "- \"{0}\" table needs to be installed.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.UpdateKeys:
                                KeystToUpdate.Add(item.GetType().FullName);
                                result = true;
                                sb.AppendFormat(
                                                         "- Keys of \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            // The four document cases store the manager object itself in
                            // object-typed lists instead of a type name. They write no log line,
                            // so they show up only in the lists and the result.
                            case UpdateType.DocumentLayoutInstall:
                                DocumentLayoutsToInstall.Add(item);
                                result = true;
                                break;
                            case UpdateType.DocumentLayoutUpdate:
                                DocumentLayoutsToUpdate.Add(item);
                                result = true;
                                break;
                            case UpdateType.DocumentAuthorizationInstall:
                                DocumentAuthorizationsToInstall.Add(item);
                                result = true;
                                break;
                            case UpdateType.DocumentAuthorizationUpdate:
                                DocumentAuthorizationsToUpdate.Add(item);
                                result = true;
                                break;
                        }
                    }
                }
                DictionariesToInstall = new List<SimpleDictionary>();
                DictionariesToUpdate = new List<SimpleDictionary>();
                // DictionariesToCheck, ReportsToCheck and AuthorizationsToCheck are iterated
                // without a null test, unlike the later collections. If one is null, foreach
                // throws, and the catch logs and rethrows.
                foreach (SimpleDictionary dict in DictionariesToCheck)
                {
                    // Three outcomes. No table means install. A table without a registered UDO
                    // also means install. With both present, the dictionary is queued for update
                    // only when ShouldUpdateUdo says so, and otherwise it is skipped.
                    if (dict.IsTableInstalled(Token))
                    {
                        if (dict.IsUdoRegistered(Token))
                        {
                            if (dict.ShouldUpdateUdo(Token))
                            {
                                result = true;
                                DictionariesToUpdate.Add(dict);
                            }
                        }
                        else
                        {
                            result = true;
                            DictionariesToInstall.Add(dict);
                        }
                    }
                    else
                    {
                        result = true;
                        DictionariesToInstall.Add(dict);
                    }
                }

                ReportsToInstall = new List<ReportLayoutInfo>();
                ReportsToUpdate = new List<ReportLayoutInfo>();
                foreach (ReportLayoutInfo ReportInfo in ReportsToCheck)
                {
                    // NeedUpdate is asked only when NeedInstall is false. A report therefore lands
                    // in at most one of the two lists, and install takes precedence.
                    if (ReportInfo.NeedInstall())
                    {
                        ReportsToInstall.Add(ReportInfo);
                        result = true;
                    }
                    else if (ReportInfo.NeedUpdate())
                    {
                        ReportsToUpdate.Add(ReportInfo);
                        result = true;
                    }
                }

                AuthorizationsToInstall = new List<AuthorizationInfo>();
                AuthorizationsToUpdate = new List<AuthorizationInfo>();
                foreach (AuthorizationInfo AuthorizationInfo in AuthorizationsToCheck)
                {
                    if (AuthorizationInfo.CheckUpdateNeed())
                    {
                        AuthorizationsToUpdate.Add(AuthorizationInfo);
                        result = true;
                    }
                }

                // A null ActionsToCheck is skipped, as are null query category, query, formatted
                // search and alert collections below.
                if (ActionsToCheck != null)
                {
                    foreach (var action in ActionsToCheck)
                    {
                        // Every action type must carry ExecuteInstallAction; without it the [0]
                        // index throws and the whole check fails.
                        ExecuteInstallAction attribute = (ExecuteInstallAction)action.GetType().GetCustomAttributes(typeof(ExecuteInstallAction), false)[0];
                        // Queues an action while the current database version is below the
                        // attribute's threshold. With RunIfPFVersionIsLessThan 20, a database at
                        // 19 runs the action and one at 20 or higher does not.
                        if (attribute.RunIfPFVersionIsLessThan > this.Current_DB_Number)
                        {
                            ActionsToExecute.Add(action);
                            result = true;
                        }
                    }
                }

                // Query categories, queries, formatted searches and alerts only have an install
                // path. Anything IsInDatabase reports as present is left alone, with no update
                // check.
                if (this.QCToCheck != null)
                {
                    foreach (var qc in QCToCheck)
                    {
                        if (!qc.IsInDatabase())
                        {
                            QCToInstall.Add(qc);
                            result = true;
                        }
                    }
                }

                if (this.QueryToCheck != null)
                {
                    foreach (var query in QueryToCheck)
                    {
                        if (!query.IsInDatabase())
                        {
                            QueryToInstall.Add(query);
                            result = true;
                        }
                    }
                }

                if (this.FSToCheck != null)
                {
                    foreach (var fs in FSToCheck)
                    {
                        if (!fs.IsInDatabase())
                        {
                            FSToInstall.Add(fs);
                            result = true;
                        }
                    }
                }

                if (this.AlertsToCheck != null)
                {
                    foreach (var alert in AlertsToCheck)
                    {
                        if (!alert.IsInDatabase())
                        {
                            AlertsToInstall.Add(alert);
                            result = true;
                        }
                    }
                }

                // Reached only when every check has completed, and the closing line marks the log
                // as a finished scan.
                sb.AppendLine();
                sb.AppendLine("The data structure has been successfully checked.");
                // The log is written when the whole scan finishes; on an exception the catch
                // below writes the partial log with the error.
                ExceptionHandler.RegisterMessageInEventLog(sb.ToString());
            }
            catch (Exception ex)
            {
                // ex.ToString() adds the exception type, message and stack trace after whatever
                // the checks had logged so far. The bare throw then passes the same exception on
                // with its original stack trace, so the caller never gets a result from a failed
                // scan.
                sb.AppendLine();
                sb.AppendLine(ex.ToString());
                ExceptionHandler.RegisterMessageInEventLog(sb.ToString());
                throw;
            }

            // True when any step found work. The details are in the collections filled above, not
            // in the return value.
            return result;
        }

        /// <summary>
        /// Runs the same scan as IsUpdateRequired, with the same lists, log and result rules. It
        /// first loads a database representation into the static
        /// DatabaseManager.DatabaseRepresentation. The user-field, table and dictionary existence
        /// checks then call the ...New methods in place of the ones IsUpdateRequired uses.
        /// </summary>
        public bool IsUpdateRequiredNew(bool CheckDBVersion = true)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ProcessForce installation log (" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "):");
            sb.AppendLine();
            var result = false;
            try
            {
                if (CheckDBVersion)
                    this.Current_DB_Number = BaseLibInformation.GetCurrentDBVersion(Token);

                // Assigned to a static member before any check runs, so it is shared through
                // DatabaseManager and replaced on each call with the state read through Token.
                UDO.Model.DatabaseManager.DatabaseRepresentation = DbRepresentation.GetRepresentation(Token);

                DocumentLayoutsToInstall = new List<object>();
                DocumentLayoutsToUpdate = new List<object>();
                DocumentAuthorizationsToInstall = new List<object>();
                DocumentAuthorizationsToUpdate = new List<object>();
                ActionsToExecute = new List<SetupCustomAction>();
                this.QCToInstall = new List<QueryCategory>();
                this.QueryToInstall = new List<Query>();
                this.AlertsToInstall = new List<Alert>();
                this.FSToInstall = new List<FormattedSearch>();


                // As in IsUpdateRequired, this first answer is assigned, and every later step can
                // only raise the result to true.
                result = CheckForUserFieldsToInstallNew(ref sb);

                if ((this.Current_DB_Number < BaseLibInformation.SolutionDBVersion) && CheckDBVersion)
                {
                    result = true;
                    sb.AppendFormat(
                                             "- Current database version ({0}) is lower than the installation database version ({1}).",
                                             this.Current_DB_Number,
                                             BaseLibInformation.SolutionDBVersion);
                    sb.AppendLine();
                }

                foreach (var item in TablesToCheck)
                {

                    UDOManager MgTbl = (UDOManager)item;
                    // Same switch handling as in IsUpdateRequired. Only the manager's check method
                    // differs, and it still appends its messages to sb.
                    List<UpdateType> ListOfNeededUpdates = MgTbl.CheckUpdateNeedNew(ref sb);
                    foreach (UpdateType u in ListOfNeededUpdates)
                    {
                        switch (u)
                        {
                            case UpdateType.NoUpdate:
                                break;
                            case UpdateType.UpdateTable:
                                result = true;
                                TablesToUpdate.Add(item.GetType().FullName);
                                sb.AppendFormat(
                                                         "- \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.UpdateFieldsDefaultValue:
                                result = true;
                                TablesToUpdateFieldsDefaultValue.Add(item.GetType().FullName);
                                sb.AppendFormat(
                                                         "- Default values of \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.UpdateUDO:
                                TablesToUpdateUdo.Add(item.GetType().FullName);
                                result = true;
                                sb.AppendFormat(
                                                         "- The structure of UDO object of \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.Install:
                                TablesToInstal.Add(item.GetType().FullName);
                                result = true;
                                sb.AppendFormat(
                                                         "- \"{0}\" table needs to be installed.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.UpdateKeys:
                                KeystToUpdate.Add(item.GetType().FullName);
                                result = true;
                                sb.AppendFormat(
                                                         "- Keys of \"{0}\" table needs to be updated.",
                                                         item.GetType().Name);
                                sb.AppendLine();
                                break;
                            case UpdateType.DocumentLayoutInstall:
                                DocumentLayoutsToInstall.Add(item);
                                result = true;
                                break;
                            case UpdateType.DocumentLayoutUpdate:
                                DocumentLayoutsToUpdate.Add(item);
                                result = true;
                                break;
                            case UpdateType.DocumentAuthorizationInstall:
                                DocumentAuthorizationsToInstall.Add(item);
                                result = true;
                                break;
                            case UpdateType.DocumentAuthorizationUpdate:
                                DocumentAuthorizationsToUpdate.Add(item);
                                result = true;
                                break;
                        }
                    }
                }
                DictionariesToInstall = new List<SimpleDictionary>();
                DictionariesToUpdate = new List<SimpleDictionary>();
                foreach (SimpleDictionary dict in DictionariesToCheck)
                {
                    // Installation and UDO registration go through the ...New checks, while
                    // ShouldUpdateUdo is the same call IsUpdateRequired makes. The install, update
                    // and skip outcomes follow the same three-way rule.
                    if (dict.IsTableInstalledNew(Token))
                    {
                        if (dict.IsUdoRegisteredNew(Token))
                        {
                            if (dict.ShouldUpdateUdo(Token))
                            {
                                result = true;
                                DictionariesToUpdate.Add(dict);
                            }
                        }
                        else
                        {
                            result = true;
                            DictionariesToInstall.Add(dict);
                        }
                    }
                    else
                    {
                        result = true;
                        DictionariesToInstall.Add(dict);
                    }
                }

                ReportsToInstall = new List<ReportLayoutInfo>();
                ReportsToUpdate = new List<ReportLayoutInfo>();
                foreach (ReportLayoutInfo ReportInfo in ReportsToCheck)
                {
                    if (ReportInfo.NeedInstall())
                    {
                        ReportsToInstall.Add(ReportInfo);
                        result = true;
                    }
                    else if (ReportInfo.NeedUpdate())
                    {
                        ReportsToUpdate.Add(ReportInfo);
                        result = true;
                    }
                }

                AuthorizationsToInstall = new List<AuthorizationInfo>();
                AuthorizationsToUpdate = new List<AuthorizationInfo>();
                foreach (AuthorizationInfo AuthorizationInfo in AuthorizationsToCheck)
                {
                    if (AuthorizationInfo.CheckUpdateNeed())
                    {
                        AuthorizationsToUpdate.Add(AuthorizationInfo);
                        result = true;
                    }
                }


                if (ActionsToCheck != null)
                {
                    foreach (var action in ActionsToCheck)
                    {
                        // As before, each action type needs ExecuteInstallAction or the check
                        // fails with an exception.
                        ExecuteInstallAction attribute = (ExecuteInstallAction)action.GetType().GetCustomAttributes(typeof(ExecuteInstallAction), false)[0];
                        // Same version threshold as above: an action is queued only when its
                        // RunIfPFVersionIsLessThan exceeds Current_DB_Number, which may be the
                        // previously stored value if CheckDBVersion is false.
                        if (attribute.RunIfPFVersionIsLessThan > this.Current_DB_Number)
                        {
                            ActionsToExecute.Add(action);
                            result = true;
                        }
                    }
                }

                if (this.QCToCheck != null)
                {
                    foreach (var qc in QCToCheck)
                    {
                        if (!qc.IsInDatabase())
                        {
                            QCToInstall.Add(qc);
                            result = true;
                        }
                    }
                }

                if (this.QueryToCheck != null)
                {
                    foreach (var query in QueryToCheck)
                    {
                        if (!query.IsInDatabase())
                        {
                            QueryToInstall.Add(query);
                            result = true;
                        }
                    }
                }

                if (this.FSToCheck != null)
                {
                    foreach (var fs in FSToCheck)
                    {
                        if (!fs.IsInDatabase())
                        {
                            FSToInstall.Add(fs);
                            result = true;
                        }
                    }
                }

                if (this.AlertsToCheck != null)
                {
                    foreach (var alert in AlertsToCheck)
                    {
                        if (!alert.IsInDatabase())
                        {
                            AlertsToInstall.Add(alert);
                            result = true;
                        }
                    }
                }

                sb.AppendLine();
                sb.AppendLine("The data structure has been successfully checked.");
                ExceptionHandler.RegisterMessageInEventLog(sb.ToString());
            }
            catch (Exception ex)
            {
                sb.AppendLine();
                sb.AppendLine(ex.ToString());
                ExceptionHandler.RegisterMessageInEventLog(sb.ToString());
                // Rethrown after logging, so a failure surfaces to the caller in the same way from
                // either method.
                throw;
            }

            return result;
        }


    }
}
