/*
 * Runs the install or repair of database objects for each company selected in the companies list
 * and reports progress on the info panel. On a normal run, each database gets a chain of three
 * tasks. A background step resolves the company. A continuation either logs a failure or refreshes
 * templates through GetTemplates. A final continuation runs only when both earlier steps
 * succeeded: it posts to the UI context to mark the company installed, save it through
 * UpdateDatabase, and add or update the configuration record. With newDummyDb set, a new database
 * model is built and sent as one SAP add transaction instead.
 */
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Database;
using CylaLia.LabelPrinting.Manager.Companies.Notifications;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware
    {
        /// <summary>
        /// Items in selectedItems must be CompanyTR instances, because Cast throws otherwise. Each
        /// database name is later matched back to Companies with First, which throws when no
        /// company has that name.
        /// </summary>
        private void CreateInstallTask(IList<object> selectedItems, bool newDummyDb = false)
        {
            foreach (var dbname in selectedItems.Cast<CompanyTR>().Select(n => n.CompanyDatabase))
            {
                // Declared inside the loop, so each database has its own flag. The first
                // continuation sets it and the last one reads it, because a failure already
                // handled in the first continuation leaves templatesTask completed normally, not
                // faulted.
                bool taskfaulted = false;
                // Posted to the captured synchronization context so the progress message is
                // published on the UI thread.
                synchronizationContext.Post(o => { eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("InstallingDbObjects"), true); }, null);

                // The return at the end of this branch leaves the whole method, not just this
                // iteration, so on this path only the first selected database is handled.
                if (newDummyDb)
                {
                    CompanyModelTR item = CreateNewDbVM();

                    item.DB = Companies.First(n => n.CompanyDatabase == dbname);
                    item.Credentials.Type = CredentialType.Add;
                    var Result = sapService.BeginSAPTransaction(TransactionType.Add, item, item.Credentials);

                    eventAggregator.GetEvent<CompanyDatabasePanelEvent>().Publish(CylaLia.LabelPrinting.Core.Events.RefreshEvent.Publish());
                    return;
                }

                // Runs off the UI thread. An exception here, such as First finding no company,
                // faults the task and is logged by the next continuation instead of reaching the
                // caller.
                System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    var Company = Companies.First(n => n.CompanyDatabase == dbname);
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(string.Format(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("InstallationDbObjectsOn"), dbname));

                    var login = new LoginModel { Username = Company.SAPLogin, Password = Company.SAPPassword };
                    // Template holding the company database login. Each credentials entry is a
                    // clone of it, filled in with server name, server type, SAP login and the
                    // source item as context.
                    IDbModel dbCredentialsTemplate = new DbProfileData
                    {
                        DbCredential = new LoginModel { Username = Company.CompanyDbLogin, Password = Company.CompanyDbPassword },
                        CompanyName = Company.CompanyDatabase
                    };

                    IEnumerable<CredentialsModel> CredentialsList = Company.CredentialsList.Select(n =>
                    {
                        var NewModel = (CredentialsModel)dbCredentialsTemplate.Clone();
                        NewModel.SQLServer = Company.ServerName;
                        NewModel.DbServerType = Company.DBServerType;
                        // Entries already installed are updated; all others are repaired.
                        NewModel.Type = n.IsInstalled ? CredentialType.Update : CredentialType.Repair;
                        NewModel.Login = login;
                        n.Take();
                        NewModel.Context = n;
                        return NewModel;
                    });
                });
                // With TaskContinuationOptions.None this runs whether the first task succeeded or
                // faulted, so it checks IsFaulted itself. Example: if the first task faults, its
                // errors are logged, taskfaulted becomes true and GetTemplates is skipped, yet
                // templatesTask still ends normally.
                System.Threading.Tasks.Task templatesTask = task.ContinueWith(res =>
                {
                    if (res.IsFaulted)
                    {
                        foreach (Exception e in res.Exception.InnerExceptions)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e));
                        }
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorWhileUpdatingDbObjects"), ProgressBar = false });

                        taskfaulted = true;
                    }
                    else
                    {
                        synchronizationContext.Post(o => { eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("UpdatingDbTemplates"), true); }, null);
                        // An exception from GetTemplates faults templatesTask and is reported by
                        // the final continuation as a template error.
                        GetTemplates(dbname);
                    }
                }, System.Threading.Tasks.TaskContinuationOptions.None);
                // Logs template errors, then finishes setup only when neither earlier step failed.
                // The try covers this continuation body; the delegate posted below runs later on
                // the UI context, outside that try.
                templatesTask.ContinueWith(res =>
                {
                    try
                    {
                        if (res.IsFaulted)
                        {
                            foreach (Exception e in res.Exception.InnerExceptions)
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e));
                            }
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass { Message = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorInstallingDbTemplates"), ProgressBar = false });
                        }
                        if (!taskfaulted && !res.IsFaulted)
                        {
                            synchronizationContext.Post(re =>
                              {
                                  var Company = Companies.First(c => c.CompanyDatabase == dbname);
                                  // Marks the company installed at the current DatabaseManager
                                  // version and resets its state before UpdateDatabase saves it.
                                  Company.IsInstalled = true;
                                  Company.InstallationVersion = new DatabaseManager().DatabaseVersion;
                                  Company.ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                                  UpdateDatabase(Company);

                                  bool Updated = false;
                                  SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Preparing to add or update CT_LP_CONF table"));
                                  // A null U_CurrentVersion is taken to mean there is no
                                  // configuration record yet, so a new one is added. Otherwise the
                                  // existing record is given the current version.
                                  var conf = sapService.GetItem<SAPConfigurationBM, SAPConfigurationTR>(new DbParameters());
                                  if (conf.TDT.U_CurrentVersion != null)
                                  {
                                      var configurationObject = string.Format("CurrentVersion = {0}, PrintingServer = {1}, UseProcedures = {2}", conf.TDT.U_CurrentVersion, conf.TDT.U_PrintingServer, conf.TDT.U_UseProcedures);
                                      SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Updating conf object: " + configurationObject));
                                      // The existing record is marked ReaderFromSource for an
                                      // update, while the new record below is marked NewInstance
                                      // for an add.
                                      conf.TDT.ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                                      conf.TDT.U_CurrentVersion = new DatabaseManager().DatabaseVersion;
                                      if (sapService.BeginRawOperation(TransactionType.Update, new SAPConfigurationBM(sapService.PassDbService(), conf.TDT)))
                                      {
                                          Updated = true;
                                      }
                                  }
                                  else
                                  {
                                      var configurationObject = string.Format("CurrentVersion = {0}, PrintingServer = {1}, UseProcedures = {2}", new DatabaseManager().DatabaseVersion, "localhost", 0);
                                      SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Adding conf object with data: " + configurationObject));
                                      // A new record defaults to printing server localhost and
                                      // UseProcedures 0, the same values written to the trace log
                                      // above.
                                      var configuration = new SAPConfigurationBM(sapService.PassDbService(), new SAPConfigurationTR { ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.NewInstance, U_CurrentVersion = new DatabaseManager().DatabaseVersion, U_PrintingServer = "localhost", U_UseProcedures = 0 });
                                      if (sapService.BeginRawOperation(TransactionType.Add, configuration))
                                      {
                                          Updated = true;
                                      }
                                  }
                                  // Updated is true only when BeginRawOperation returned true for
                                  // the update or the add; otherwise the panel shows the
                                  // configuration error.
                                  if (Updated)
                                      eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("SetupCompleted"), false);
                                  else
                                      eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorUpdatingCompanyConfiguration"), false);
                              }, null);
                        }
                    }
                    catch (Exception e)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, "Error during installation"));
                    }
                }, System.Threading.Tasks.TaskContinuationOptions.None);
            }
        }
    }
}
