/*
 * Keeps the companies grid in step with the SAP company list and runs the per-database actions
 * that a confirmation screen requests through navigation parameters. Background tasks do the slow
 * service calls, and changes to the bound Companies collection are sent back through
 * synchronizationContext.Post. Progress and errors go to the info panel through eventAggregator
 * and to the shared log. The option sent in the navigation parameters picks the action. "copy" and
 * "import" run straight away; every other option first connects to SAP and then installs objects,
 * installs default data or updates templates. The objectTypesBM field links the actions: the
 * install task sets it and the copy action reads it.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Manager.Companies.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware
    {
        /// <summary>
        /// The IsRefreshing flag stops a second refresh from starting while one is still running.
        /// The flag is set before the task starts, and it is cleared on the UI context when the
        /// task finishes.
        /// </summary>
        private void RefreshCommandExecute()
        {
            if (IsRefreshing)
                return;

            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("RefreshingDatabases"), true);
            if (Companies != null)
            {
                IsRefreshing = true;
                var lstDeletedDatabases = new List<string>();

                // The company list is fetched on a worker thread. The Companies collection is only
                // read or changed inside posted callbacks, because it is bound to the view.
                var RefreshCompanies = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var cmpList = sapService.GetCompanies(SingletonBaseClass<CurrentProfile>.Instance.DbType);

                        foreach (var kvp in cmpList)
                        {
                            synchronizationContext.Post(r =>
                            {
                                if (!Companies.Any(o => o.CompanyDatabase == kvp.Key))
                                {
                                    Companies.Add(new CompanyTR() { CompanyDatabase = kvp.Key, CompanyName = kvp.Value, IsActive = false, IsInstalled = false, InstallationVersion = "0.0.0.0", ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance, TypeOfEntity = Core.Database.DataTier.Enumerations.BaseModelTypes.DataEntity });
                                }
                            }, null);
                        }
                        // A company counts as deleted only when the service returned at least one
                        // company. An empty result leaves the existing rows alone instead of
                        // deleting all of them.
                        if (cmpList.Count > 0)
                        {
                            synchronizationContext.Post(r =>
                            {
                                // Companies that SAP no longer reports get a Delete operation now.
                                // They are only recorded here, not removed, because removing items
                                // from Companies during this foreach would invalidate the
                                // enumeration. The continuation removes them later.
                                foreach (var c in Companies)
                                {
                                    if (!cmpList.Any(@as => c.CompanyDatabase == @as.Key))
                                    {
                                        lstDeletedDatabases.Add(c.CompanyDatabase);
                                        // The state is set to ReaderFromSource before the Delete
                                        // runs. deleteRemovedTemplates prepares its rows for
                                        // deletion in the same way.
                                        c.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                                        sapService.BeginRawOperation<CompanyBM, CompanyTR>(Core.BModel.TransactionType.Delete, new CompanyBM(companyService.CloneDbService(), c));
                                    }
                                }
                            }, null);
                        }
                    }
                    catch (Exception e)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorRefreshingDatabases"));
                    }
                    finally
                    {
                        // The flag is reset in finally, so a failed fetch does not leave the
                        // refresh command blocked.
                        synchronizationContext.Post(r =>
                        {
                            IsRefreshing = false;
                        }, null);
                    }
                });

                // This continuation posts after every post made inside the task. On a UI context,
                // which runs posts in order, lstDeletedDatabases is therefore filled before this
                // callback reads it.
                RefreshCompanies.ContinueWith(res =>
                {
                    synchronizationContext.Post(r =>
                    {
                        lstDeletedDatabases.ForEach(e =>
                        {
                            var del = Companies.FirstOrDefault(k => k.CompanyDatabase == e);
                            companies.Remove(del);
                        });
                        // After the stale rows are removed, updates are enabled again and the
                        // "Done" message hides the progress bar.
                        UpdateEnabled = true;
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("Done"), false);
                    }, null);
                });
            }
        }

        /// <summary>
        /// Returning true lets Prism reuse this view model for every navigation to the view, so
        /// Companies and objectTypesBM keep their values between visits.
        /// </summary>
        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            // The grid's companies, read from the service database when the screen is first shown.
            if (Companies == null)
                LoadAvaibleCompanies();
            // Navigation without parameters only loads the grid. Parameters mean a confirmation
            // screen has returned with an action to perform.
            var paramCount = navigationContext.NavigationService.Journal.CurrentEntry.Parameters.Count();
            if (paramCount > 0)
            {
                var journalEntry = regionManager.Regions["MainContentRegion"].NavigationService.Journal.CurrentEntry;

                // "Confirmed", "option" and "DbName" must all be present, or nothing happens.
                // "DeleteData" may be missing; it then counts as false for the copy action.
                var value = journalEntry.Parameters["Confirmed"];
                var param = (string)journalEntry.Parameters["option"];
                var dbname = (string)journalEntry.Parameters["DbName"];
                var deleteData = journalEntry.Parameters["DeleteData"];

                if (value == null || param == null || dbname == null)
                    return;

                // Convert.ToBoolean accepts a bool or a "true"/"false" string, in any letter case.
                // Any other string throws a FormatException here.
                if (Convert.ToBoolean(value))
                {
                    if (!string.IsNullOrEmpty(param))
                    {
                        // "copy" and "import" work without a SAP connection. Any other non-empty
                        // option connects first. An option that matches no branch below still
                        // connects, but then does nothing.
                        if (param == "copy")
                        {
                            try
                            {
                                // objectTypesBM is the value that CreateInstallTask stored most
                                // recently in this instance.
                                this.CopySettingsTask(objectTypesBM, dbname, deleteData != null && Convert.ToBoolean(deleteData));
                            }
                            catch (Exception e)
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, "Error copying settings"));
                                eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass() { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorCopyingSettings"), ProgressBar = false });
                            }
                        }
                        else if (param == "import")
                        {
                            try
                            {
                                ImportSettingsTask(CopyBundle, dbname);
                            }
                            catch (Exception e)
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, "Error importing settings"));
                                eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass() { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorImportingSettings"), ProgressBar = false });
                            }
                        }
                        else
                        {
                            // The connection runs on a task so the UI is not blocked. The
                            // continuation below runs whether the connection succeeds or fails,
                            // and Start at the end of this block launches the task.
                            var SAPConnect = new Task(() =>
                            {
                                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ConnectingToSAP"), true);
                                sapService.Connect(dbname);
                                // A connection failure comes back as an error string, not an
                                // exception. Throwing here faults the task, so the continuation
                                // takes the error path and no action runs.
                                if (!string.IsNullOrEmpty(sapService.GetError()))
                                    throw new CannotConnectToSAPException(sapService.GetError());
                            });

                            SAPConnect.ContinueWith(res =>
                            {
                                if (res.IsFaulted)
                                {
                                    // Each inner exception is logged and its message shown, so one
                                    // failure can produce several panel messages.
                                    foreach (var e in res.Exception.InnerExceptions)
                                    {
                                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorConnectingToSAP")));
                                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(e.Message, false);
                                    }
                                }
                                else
                                {
                                    if (param == "install")
                                    {
                                        CreateInstallTask(dbname);
                                    }
                                    else if (param == "installdefault")
                                    {
                                        CreateInstallDefaultTask(dbname);
                                    }
                                    else if (param == "templates")
                                    {
                                        try
                                        {
                                            // The printing server address is written before the
                                            // templates are fetched. If UpdateSettings throws, no
                                            // templates are fetched, and the catch shows the
                                            // template error.
                                            UpdateSettings(dbname);
                                            GetTemplates(dbname);
                                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass() { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("GlobalDataSuccess"), ProgressBar = false });
                                        }
                                        catch (Exception e)
                                        {
                                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, "Error updating template"));
                                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass() { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorUpdatingTemplates"), ProgressBar = false });
                                        }
                                    }
                                }
                            });

                            SAPConnect.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The local templates are sent to SAP first, and then default data is installed over the
        /// current SAP connection together with the local company database service. If GetTemplates
        /// throws, the install is skipped and the continuation reports the template error.
        /// </summary>
        private void CreateInstallDefaultTask(string dbname)
        {
            var InstallDefaultData = new Task(() =>
            {
                GetTemplates(dbname);

                // The progress message is posted to the UI context while the install goes on
                // running on the worker thread.
                synchronizationContext.Post(s =>
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("InstallingDbObjects"), true);
                }, null);
                sapService.InstallDefaultData(sapService.PassDbService().Connection as SapDbConnection, companyService.PassDbService());
            });

            // The continuation runs after success and after failure. It logs every inner exception
            // but shows a single summary message.
            InstallDefaultData.ContinueWith(res =>
            {
                if (res.IsFaulted)
                {
                    foreach (var e in res.Exception.InnerExceptions)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e));
                    }
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass() { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorInstallingDbTemplates"), ProgressBar = false });
                }
                else
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass() { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("SetupCompleted"), ProgressBar = false });
                }
            });
            InstallDefaultData.Start();
        }

        /// <summary>
        /// Every query generator is marked "N" (not installed) before the install or upgrade runs.
        /// The install's result is stored in objectTypesBM, which a later "copy" action passes to
        /// CopySettingsTask. A second continuation then copies the mail template for the mail
        /// sender.
        /// </summary>
        private void CreateInstallTask(string dbname)
        {
            // This captured local passes the failure from the first continuation to the second.
            // The second continuation always runs, because it follows the first one and not the
            // install task itself.
            var taskfaulted = false;
            var Install = new Task(() =>
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("InstallingQueryGenerators"), true);
                var qgf = sapService.GetItems<QueryGeneratorBM, QueryGeneratorTR>(new DbParameters());

                foreach (QueryGeneratorBM item in qgf)
                {
                    item.TDT.IsInstalled = "N";
                    sapService.BeginRawOperation<QueryGeneratorBM, QueryGeneratorTR>(TransactionType.Update, item);
                }

                synchronizationContext.Post(s =>
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("InstallingDbObjects"), true);
                }, null);
                objectTypesBM = sapService.InstallUpgradeData(sapService.PassDbService().Connection as SapDbConnection, companyService.PassDbService());
            });

            Install.ContinueWith(res =>
            {
                if (res.IsFaulted)
                {
                    foreach (var e in res.Exception.InnerExceptions)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorInstallingDbObjects")));
                    }
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass() { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorInstallingDbTemplates"), ProgressBar = false });
                    // Setting this flag makes the next continuation skip the mail template copy.
                    taskfaulted = true;
                }
            }).ContinueWith(res =>
                           {
                               if (taskfaulted)
                                   return;

                               // The template name comes from the mail sender settings with
                               // ".cshtml" added. The file is read from the "Emails" folder under
                               // the records folder for the current database type.
                               string mailTemplatePath = Settings.MailSenderAssemblySettings.TemplateName + ".cshtml";
                               string templateFileName = Path.Combine(Path.Combine(CommonFunctionality.ProgramPath.GetDirectoryRecordsFolder(SingletonBaseClass<CurrentProfile>.Instance.DbType), "Emails"), mailTemplatePath);
                               string templateFileContent = File.ReadAllText(templateFileName, System.Text.Encoding.UTF8);

                               // The target folder is the program path with "Manager" replaced by
                               // "MailSender", so a folder ending in "\Manager" becomes the same
                               // folder ending in "\MailSender". Replace changes every occurrence
                               // of "Manager" in the path. Passing false for append overwrites any
                               // existing copy.
                               using (var sw = new StreamWriter(Path.Combine(CommonFunctionality.ProgramPath.Path.Replace("Manager", "MailSender"), mailTemplatePath), false, System.Text.Encoding.UTF8))
                               {
                                   sw.Write(templateFileContent);
                                   sw.Close();
                               }
                           });
            Install.Start();
        }

        /// <summary>
        /// Copies the local configuration's WebArrd into the SAP configuration's U_PrintingServer
        /// for dbname, then saves it through the SAP service. If either lookup returns null, the
        /// .TDT access throws, and the caller's catch handles it.
        /// </summary>
        private void UpdateSettings(string dbname)
        {
            var sapconfiguration = companyService.GetItem<SAPConfigurationBM, SAPConfigurationTR>(new DbParameters() { DatabaseName = dbname });
            var localconfiguration = companyService.GetItem<ConfigurationBM, ConfigurationTR>(new DbParameters());

            sapconfiguration.TDT.U_PrintingServer = localconfiguration.TDT.WebArrd;

            sapService.BeginRawOperation<SAPConfigurationBM, SAPConfigurationTR>(Core.BModel.TransactionType.Update, new SAPConfigurationBM(sapService.PassDbService(), sapconfiguration.TDT));
        }

        /// <summary>
        /// Loads all local templates with empty parameters and passes them, together with the
        /// database name, to InnerGetTemplates.
        /// </summary>
        private void GetTemplates(string dbname)
        {
            var localtemplates = companyService.GetItems<TemplateBM, TemplateTR>(new DbParameters());
            InnerGetTemplates(localtemplates, dbname);
        }

        /// <summary>
        /// Saves a company row to the local company database through a normal Update operation. The
        /// refresh uses a raw SAP operation instead.
        /// </summary>
        private void UpdateDatabase(CompanyTR company)
        {
            companyService.BeginOperation<CompanyBM, CompanyTR>(Core.BModel.TransactionType.Update, new CompanyBM(companyService.PassDbService(), company), null, null);
        }

        /// <summary>
        /// Compares only the five values shown. Rows that differ only in ObjectState or
        /// TypeOfEntity count as the same. A null argument throws.
        /// </summary>
        public bool IsTheSame(CompanyTR company, CompanyTR othercompany)
        {
            if (company.IsActive != othercompany.IsActive)
                return false;

            if (company.IsInstalled != othercompany.IsInstalled)
                return false;

            if (company.InstallationVersion != othercompany.InstallationVersion)
                return false;

            if (company.CompanyName != othercompany.CompanyName)
                return false;

            if (company.CompanyDatabase != othercompany.CompanyDatabase)
                return false;

            return true;
        }

        /// <summary>
        /// Deletes SAP template rules and parameter mappers whose U_TemplateCode matches no
        /// template definition. The match compares the DocEntry as a string, so DocEntry 12 matches
        /// code "12" but not "012". All three lists are read first, so templates deleted during
        /// this pass do not change the check.
        /// </summary>
        private void deleteRemovedTemplates()
        {
            var templatesSAP = sapService.GetItems<TemplatesDefinitionBM, TemplatesDefinitionTR>(new DbParameters());
            var templateRulesSAP = sapService.GetItems<TemplateRulesBM, TemplateRulesTR>(new DbParameters());
            var parameterMappersSAP = sapService.GetItems<ParameterMapperBM, ParameterMapperTR>(new DbParameters());
            foreach (var item in templateRulesSAP)
            {
                if (!templatesSAP.Any(c => c.TDT.DocEntry.ToString() == item.TDT.U_TemplateCode))
                {
                    // The row is marked ReaderFromSource, as in the company refresh, before the
                    // Delete is issued on a new business model wrapping the same row data.
                    item.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                    sapService.BeginRawOperation<TemplateRulesBM, TemplateRulesTR>(TransactionType.Delete, new TemplateRulesBM(sapService.PassDbService(), item.TDT));
                }
            }
            foreach (var item in parameterMappersSAP)
            {
                if (!templatesSAP.Any(c => c.TDT.DocEntry.ToString() == item.TDT.U_TemplateCode))
                {
                    item.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                    sapService.BeginRawOperation<ParameterMapperBM, ParameterMapperTR>(TransactionType.Delete, new ParameterMapperBM(sapService.PassDbService(), item.TDT));
                }
            }
        }
    }
}
