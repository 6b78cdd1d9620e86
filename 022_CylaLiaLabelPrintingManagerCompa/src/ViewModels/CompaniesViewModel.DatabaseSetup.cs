/*
 * Mirrors a list of label templates into the template definition table of a company database and
 * reports the setup outcome to the info panel. InnerGetTemplates reads the stored definition rows
 * once. It updates rows whose name matches an incoming template code, adds rows for new codes, and
 * deletes rows whose name matches no incoming code. SetupCompanyDatabase calls GetTemplates for
 * the selected company database, posts an installing message through the synchronization context
 * and then installs default data. OnSetupCompanyDatabaseCompleted takes the finished Task and
 * publishes either an error or a completion message.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;

using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

#endregion

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels {
    public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware {
        #region Private Methods

        /// <summary>
        /// Template codes are matched against the U_Name column, and a null or empty TemplateName
        /// is stored as an empty description. Example: incoming codes A and B against stored rows A
        /// and C updates A, adds B and deletes C.
        /// </summary>
        private void InnerGetTemplates(IEnumerable<TemplateBM> dbtemplates, string dbname) {
            var templates = sapService.GetItems<TemplatesDefinitionBM, TemplatesDefinitionTR>(new DbParameters());
            var errorCount = 0;
            foreach (var item in dbtemplates) {
                var tr = new TemplatesDefinitionTR {
                    U_Name = item.TDT.TemplateCode,
                    U_Desc = !string.IsNullOrEmpty(item.TDT.TemplateName) ? item.TDT.TemplateName : string.Empty,
                };
                // An existing row is updated in place: the DocEntry of the first stored row with
                // this name is copied so the update targets that row, and the state marks the row
                // as read from source.
                if (templates.Any(c => c.TDT.U_Name == item.TDT.TemplateCode)) {
                    tr.DatabaseName = dbname;
                    tr.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                    tr.DocEntry = templates.Where(n => n.TDT.U_Name == item.TDT.TemplateCode).First().TDT.DocEntry;

                    try {
                        PrintingServiceLog.Instance.Logger.Trace(string.Format("InnerGetTemplates UPDATE DBName=[{0}],DocEntry=[{1}], TemplateCode=[{2}]", dbname, tr.DocEntry, item.TDT.TemplateCode));

                        sapService.BeginRawOperation<TemplatesDefinitionBM, TemplatesDefinitionTR>(Core.BModel.TransactionType.Update, new TemplatesDefinitionBM(sapService.PassDbService(), tr));
                    }
                    catch (Exception) {
                        errorCount++;
                        // An update failure is rethrown, which ends the method before the
                        // remaining templates and the delete pass run.
                        throw;
                    }
                    continue;
                }
                // No stored row has this code, so the row is added as a new instance with no
                // DocEntry assigned here.
                tr.DatabaseName = dbname;
                tr.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                try {
                    PrintingServiceLog.Instance.Logger.Trace(string.Format("InnerGetTemplates ADD DBName=[{0}],DocEntry=[{1}], TemplateCode=[{2}]", dbname, tr.DocEntry, item.TDT.TemplateCode));

                    sapService.BeginRawOperation<TemplatesDefinitionBM, TemplatesDefinitionTR>(Core.BModel.TransactionType.Add, new TemplatesDefinitionBM(sapService.PassDbService(), tr));
                }
                catch (Exception) {
                    errorCount++;
                    // As with updates, an add failure propagates and skips the rest of the method.
                    throw;
                }
            }
            // Stored rows whose name matches no incoming template code are deleted, using the
            // stored row itself so its DocEntry and database name are kept.
            foreach (var item in templates) {
                if (!dbtemplates.Any(c => c.TDT.TemplateCode == item.TDT.U_Name))
                    try {
                        PrintingServiceLog.Instance.Logger.Trace(string.Format("Try delete Template DBName=[{0}],DocEntry=[{1}], U_Name=[{2}]", item.TDT.DatabaseName, item.TDT.DocEntry, item.TDT.U_Name));

                        item.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                        sapService.BeginRawOperation<TemplatesDefinitionBM, TemplatesDefinitionTR>(Core.BModel.TransactionType.Delete, new TemplatesDefinitionBM(sapService.PassDbService(), item.TDT));
                    }
                    catch (Exception ex) {
                        // Delete failures are logged and swallowed, so the loop goes on with the
                        // other stored rows.
                        PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex, CurrentProfile.Instance.Lang.GetMessageById("ErrorDeletingTemplates")));
                    }
            }
        }

        /// <summary>
        /// Implements IInteractionRequestAware; the hosting interaction assigns it.
        /// </summary>
        public Action FinishInteraction {
            get; set;
        }

        private void SetupCompanyDatabase() {
            // The templates step runs before default data is installed. The info message is posted
            // through the synchronization context, so it is published on that context's thread
            // while this method goes on without waiting.
            GetTemplates(Selected.CompanyDatabase);
            synchronizationContext.Post(
                (s) => eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("InstallingDbObjects"), true)
                , null);
            sapService.InstallDefaultData(sapService.PassDbService().Connection as SapDbConnection, companyService.PassDbService());
        }

        /// <summary>
        /// Publishes the same message as the lambda in SetupCompanyDatabase, with the
        /// object-argument shape that SynchronizationContext.Post accepts.
        /// </summary>
        private void PublishInstallingDbObjects(object s) {
            eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("InstallingDbObjects"), true);
        }

        private void OnSetupCompanyDatabaseCompleted(Task res) {
            // Only a faulted task counts as failure, so a canceled task takes the else branch and
            // reports SetupCompleted. Each inner exception of the AggregateException is logged on
            // its own before a single error message is shown with the progress bar turned off.
            if (res.IsFaulted) {
                foreach (var e in res.Exception.InnerExceptions)
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(e));
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass {
                    Message = CurrentProfile.Instance.Lang.GetMessageById("ErrorInstallingDbTemplates"),
                    ProgressBar = false
                });
            } else {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(new InfoClass {
                    Message = CurrentProfile.Instance.Lang.GetMessageById("SetupCompleted"),
                    ProgressBar = false
                });
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Implements IInteractionRequestAware; holds the notification supplied by the interaction
        /// request.
        /// </summary>
        public INotification Notification { get; set; }
    }
}
