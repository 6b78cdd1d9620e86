/*
 * Backs a Prism view for managing report files, where each report pairs one template code with one
 * printer code. It loads installed printers and templates from the database service into lists and
 * code collections for the view, and reloads them, along with the existing reports, each time the
 * view is navigated to. Four commands either add reports for one template across printers or one
 * printer across templates, or delete the matching reports. Each command checks the selection,
 * then posts its database work and status messages through the captured synchronization context.
 * The commands rely on OnNavigatedTo having run first, because it supplies the report list and the
 * navigation journal they write to.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Reports.Models;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;

using IEventAggregator = Microsoft.Practices.Prism.PubSubEvents.IEventAggregator;
using System;

namespace CylaLia.LabelPrinting.Manager.Reports.ViewModels
{
    /// <summary>
    /// Exported as a single shared MEF instance and kept alive in its region, so the selections and
    /// lists persist between visits until OnNavigatedTo resets them.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [RegionMemberLifetime(KeepAlive = true)]
    public class ReportManagerViewModel : BindableBase, INavigationAware
    {
        private string ucontrolname;
        public string UControlName => ucontrolname;

        /// <summary>
        /// When true, the generate and remove commands act only on the pair of the selected
        /// template and printer instead of on every printer or template. The selection setters
        /// overwrite it, so a value set from the view lasts only until the next selection change.
        /// </summary>
        private bool generateOnlySelected;
        public bool GenerateOnlySelected
        {
            get => generateOnlySelected;
            set => SetProperty(ref generateOnlySelected, value);
        }


        /// <summary>
        /// Recomputed by both selection setters and reset in OnNavigatedTo; it is true only while
        /// both a template and a printer are selected.
        /// </summary>
        private bool generateOnlyEnabled;
        public bool GenerateOnlyEnabled
        {
            get => generateOnlyEnabled;
            set => SetProperty(ref generateOnlyEnabled, value);
        }

        private string selectedprinter;
        public string SelectedPrinter
        {
            get { return selectedprinter; }
            set
            {
                // SetProperty runs first so the checks below read the new value. Example: with
                // template "A" already chosen, setting the printer to "P1" turns both flags true,
                // and setting it back to null turns both false.
                SetProperty(ref selectedprinter, value);
                GenerateOnlySelected = SelectedTemplate != null && SelectedPrinter != null;
                GenerateOnlyEnabled = SelectedTemplate != null && SelectedPrinter != null;
            }
        }

        private string selectedtemplate;
        public string SelectedTemplate
        {
            get { return selectedtemplate; }
            set
            {
                // Same recomputation as in SelectedPrinter, so a change to either selection keeps
                // both flags tied to whether both selections are set.
                SetProperty(ref selectedtemplate, value);
                GenerateOnlySelected = SelectedTemplate != null && SelectedPrinter != null;
                GenerateOnlyEnabled = SelectedTemplate != null && SelectedPrinter != null;
            }
        }

        /// <summary>
        /// Code strings shown in the view, mirroring the printer and template lists. OnNavigatedTo
        /// clears and refills these same instances, because the getter-only properties raise no
        /// change notification that would tell bindings about a replaced collection.
        /// </summary>
        private ObservableCollection<string> printersList;
        private ObservableCollection<string> templatesList;

        readonly DelegateCommand<object> generatetemplatescommand;
        readonly DelegateCommand<object> generateprinterscommand;
        readonly DelegateCommand<object> removetemplatescommand;
        readonly DelegateCommand<object> removeprinterscommand;
        readonly DelegateCommand<object> cancelcommand;

        public ObservableCollection<string> PrintersList
        {
            get { return printersList; }
        }

        public ObservableCollection<string> TemplatesList
        {
            get { return templatesList; }
        }

        /// <summary>
        /// Null until OnNavigatedTo assigns it. The generate commands read it to skip existing
        /// pairs and append newly added reports to it.
        /// </summary>
        public System.Collections.Generic.List<ReportFileBM> Reports
        {
            get { return reports; }
        }

        public System.Collections.Generic.List<TemplateBM> Templates
        {
            get { return templates; }
        }

        public System.Collections.Generic.List<InstalledPrinterBM> Printers
        {
            get { return printers; }
        }

        public ICommand GenerateTemplatesCommand
        {
            get { return generatetemplatescommand; }
        }

        public ICommand GeneratePrintersCommand
        {
            get { return generateprinterscommand; }
        }

        public ICommand RemoveTemplatesCommand
        {
            get { return removetemplatescommand; }
        }

        public ICommand RemovePrintersCommand
        {
            get { return removeprinterscommand; }
        }

        public ICommand CancelCommand
        {
            get { return cancelcommand; }
        }

        readonly System.Threading.SynchronizationContext synchronizationContext;
        private IRegionNavigationJournal navigationJournal;
        private readonly IEventAggregator eventAggregator;
        private readonly IReportsService localService;
        private readonly IDatabaseService reportsService;

        [ImportingConstructor]
        public ReportManagerViewModel(IDatabaseService reportsService, IEventAggregator eventAggregator, IReportsService localService)
        {
            // Work posted later runs through this context. If none is current when the part is
            // created, the base SynchronizationContext is used, and it posts to the thread pool
            // rather than to the UI thread.
            this.synchronizationContext = System.Threading.SynchronizationContext.Current ?? new System.Threading.SynchronizationContext();

            this.ucontrolname = "Reports Manager";
            this.eventAggregator = eventAggregator;
            this.localService = localService;
            this.reportsService = reportsService;
            this.generatetemplatescommand = new DelegateCommand<object>(GenerateTemplatesCommandExecute);
            this.generateprinterscommand = new DelegateCommand<object>(GeneratePrintersCommandExecute);
            this.removetemplatescommand = new DelegateCommand<object>(RemoveTemplatesCommandExecute);
            this.removeprinterscommand = new DelegateCommand<object>(RemovePrintersCommandExecute);
            this.cancelcommand = new DelegateCommand<object>(CancelCommandExecute);

            // These lists back the Printers and Templates properties used by the generate
            // commands. Like the display lists and Reports, they are reloaded in
            // OnNavigatedTo.
            printers = reportsService.GetRawItems<InstalledPrinterBM, InstalledPrinterTR>().ToList();
            templates = reportsService.GetRawItems<TemplateBM, TemplateTR>().ToList();

            // The display collections hold only the codes, and the commands match the selected
            // codes back against the Printers, Templates and Reports entries.
            this.printersList = new ObservableCollection<string>(Printers.Select(c => c.TDT.PrinterCode).ToList());
            this.templatesList = new ObservableCollection<string>(Templates.Select(c => c.TDT.TemplateCode).ToList());

            
        }


        /// <summary>
        /// Adds one report for the selected template paired with each installed printer, or with
        /// the selected printer only when GenerateOnlySelected is true, and then publishes a status
        /// message.
        /// </summary>
        private void GenerateTemplatesCommandExecute(object o)
        {


            if (SelectedTemplate == null)
            {
                // Returning here skips the journal update at the end, so Modified is set only when
                // work was actually posted.
                this.synchronizationContext.Post(
                    state =>
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoTemplateSelected"),
                            false);
                    }, null);
                return;
            }
            this.synchronizationContext.Post(
                state =>
                {

                    bool check = true;
                    // reportstate holds the result of the most recent add attempt, while check
                    // becomes false after any failed add and stays false.
                    bool reportstate = true;

                    var Printers = this.Printers;
                    // Narrows the loop to the printer whose code equals the selected one. The
                    // local variable shadows the property, so the filter reads the full list
                    // through this.Printers.
                    if (GenerateOnlySelected)
                    {
                        Printers = this.Printers.Where(e => e.TDT.PrinterCode.Equals(SelectedPrinter)).ToList();
                    }


                    foreach (var printer in Printers)
                    {
                        // FileName joins the template and printer codes with no separator, so
                        // template "T1" and printer "P2" give "T1P2". Blobdata starts as a zeroed
                        // four-byte array.
                        var rf = new ReportFileTR
                        {
                            Blobdata = new byte[4],
                            FileName = SelectedTemplate +
                                       printer.TDT.PrinterCode,
                            PrinterCode = printer.TDT.PrinterCode,
                            TemplateCode = SelectedTemplate
                        };


                        // Pairs already present in Reports are skipped, so running the command
                        // again adds only the missing pairs.
                        if (!Reports.Any(c => c.TDT.TemplateCode == SelectedTemplate && c.TDT.PrinterCode == printer.TDT.PrinterCode))
                        {

                            reportstate = reportsService.BeginRawOperation<ReportFileBM, ReportFileTR>(Core.BModel.TransactionType.Add, new ReportFileBM(reportsService.PassDbService(), rf));
                            if (reportstate)
                            {
                                // Only a successful add is recorded in Reports, as a second BM
                                // built from the same ReportFileTR, so later duplicate checks see
                                // the pair without a reload.
                                this.Reports.Add(new ReportFileBM(reportsService.PassDbService(), rf));
                            }
                        }

                        if (!reportstate)
                        {
                            check = false;
                        }
                    }

                    // Failure publishes a general error message. Success formats the selected
                    // template code into the confirmation text.
                    if (!check)
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            string.Format(
                                SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById(
                                    "ErrorGeneratingReports")),
                            false);
                    }
                    else
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            string.Format(
                                SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById(
                                    "ReportsTemplateGenerated"), this.SelectedTemplate),
                            false);
                    }

                }, null);

            // Runs right after posting, so it does not wait for the posted work or depend on its
            // outcome. navigationJournal must already be set by OnNavigatedTo.
            navigationJournal.CurrentEntry.Parameters.Add("Modified", true);
        }

        /// <summary>
        /// Mirrors GenerateTemplatesCommandExecute with the roles swapped. It fixes the selected
        /// printer and adds a report for each template, or only for the selected template when
        /// GenerateOnlySelected is true.
        /// </summary>
        private void GeneratePrintersCommandExecute(object o)
        {

            if (SelectedPrinter == null)
            {
                this.synchronizationContext.Post(
                    state =>
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoPrinterSelected"),
                            false);
                    }, null);
                return;
            }

            this.synchronizationContext.Post(
               state =>
               {

                   bool check = true;
                   bool reportstate = true;


                   var templates = this.Templates;
                   if (GenerateOnlySelected)
                   {
                       templates = this.Templates.Where(e => e.TDT.TemplateCode.Equals(SelectedTemplate)).ToList();
                   }


                   foreach (var template in templates)
                   {
                       // FileName uses template-then-printer order here too, so a given pair gets
                       // the same name whichever generate command creates it.
                       var rf = new ReportFileTR
                       {
                           Blobdata = new byte[4],
                           FileName = template.TDT.TemplateCode + SelectedPrinter,
                           TemplateCode = template.TDT.TemplateCode,
                           PrinterCode = SelectedPrinter
                       };


                       // Uses the same duplicate rule as the template command, so a pair added by
                       // either command is not added again by the other.
                       if (!Reports.Any(c => c.TDT.PrinterCode == SelectedPrinter && c.TDT.TemplateCode == template.TDT.TemplateCode))
                       {

                           reportstate = reportsService.BeginRawOperation<ReportFileBM, ReportFileTR>(Core.BModel.TransactionType.Add, new ReportFileBM(reportsService.PassDbService(), rf));
                           if (reportstate)
                           {
                               this.Reports.Add(new ReportFileBM(reportsService.PassDbService(), rf));
                           }

                       }

                       if (!reportstate)
                       {
                           check = false;
                       }

                   }

                   if (!check)
                   {
                       eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                           string.Format(
                               SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorGeneratingReports")),
                           false);
                   }
                   else
                       eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                           string.Format(
                               SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ReportsPrinterGenerated"), this.SelectedPrinter),
                           false);
               }, null);

            // As in the template command, the Modified flag is added without waiting for the
            // posted work.
            navigationJournal.CurrentEntry.Parameters.Add("Modified", true);
        }

        /// <summary>
        /// Deletes the reports for the selected template: on every printer, or only on the selected
        /// printer when GenerateOnlySelected is true.
        /// </summary>
        private void RemoveTemplatesCommandExecute(object o)
        {
            if (SelectedTemplate == null)
            {
                this.synchronizationContext.Post(
                    state =>
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoTemplateSelected"),
                            false);
                    }, null);
                return;
            }

            // This message is published directly rather than posted. The check matches the
            // template on any printer, so in only-selected mode with no report for the exact pair,
            // the loop deletes nothing, check stays true and the success message is shown.
            if (!this.Reports.Any(c => c.TDT.TemplateCode == SelectedTemplate))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                    SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoReportsToDelete"),
                    false);
                return;
            }

            // Declared outside the posted delegate and captured by it, so it changes only when the
            // posted work runs.
            bool check = true;

            this.synchronizationContext.Post(state =>
            {

                // Walks Reports by index and reads the selection flags and codes when the posted
                // work runs, not when the command was invoked.
                for (int i = 0; i < this.Reports.Count; i++)
                {
                    // Delete all templates and corresponding reports
                    // If option is all printers so all templates with reports to be deleted
                    if (!GenerateOnlySelected && this.Reports[i].TDT.TemplateCode == SelectedTemplate
                    // If option is selected printer, then delete only those that have both selected properties
                    || GenerateOnlySelected && this.Reports[i].TDT.TemplateCode == SelectedTemplate && this.Reports[i].TDT.PrinterCode.Equals(SelectedPrinter))
                    {

                        // A deleted report stays in Reports with a newly constructed ReportFileTR
                        // as its TDT, so Count and the indices stay fixed while the loop runs.
                        if (reportsService.BeginRawOperation<ReportFileBM, ReportFileTR>(Core.BModel.TransactionType.Delete, this.Reports[i]))
                        {
                            this.Reports[i].TDT = new ReportFileTR();
                        }
                        else
                        {
                            check = false;
                        }
                    }
                }

                // A single failed delete switches the whole outcome to the error message, which
                // still names the selected template.
                if (check)
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        string.Format(
                            SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ReportsTemplatesRemoved"), SelectedTemplate),
                        false);
                }
                else
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        string.Format(
                            SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById(
                                "ReportsTemplatesRemovedError"), SelectedTemplate),
                        false);
                }

            }, null);

            navigationJournal.CurrentEntry.Parameters.Add("Modified", true);
        }

        /// <summary>
        /// Deletes the reports for the selected printer: with every template, or only with the
        /// selected template when GenerateOnlySelected is true.
        /// </summary>
        private void RemovePrintersCommandExecute(object o)
        {
            if (SelectedPrinter == null)
            {
                this.synchronizationContext.Post(
                    state =>
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoPrinterSelected"),
                            false);
                    }, null);
                return;
            }

            // Published directly, like the template pre-check. It matches the printer with any
            // template, so in only-selected mode a missing exact pair still leads to the success
            // message.
            if (!this.Reports.Any(c => c.TDT.PrinterCode == SelectedPrinter))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                    SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoReportsToDelete"),
                    false);
                return;
            }

            bool check = true;

            this.synchronizationContext.Post(state =>
                {

                    for (int i = 0; i < this.Reports.Count; i++)
                    {
                        // Delete all printers and corresponding reports
                        // If option is all templates so all printers with reports to be deleted
                        if (!GenerateOnlySelected && this.Reports[i].TDT.PrinterCode == SelectedPrinter
                        // If option is selected templates, then delete only those that have both selected properties
                        || GenerateOnlySelected && this.Reports[i].TDT.PrinterCode == SelectedPrinter && this.Reports[i].TDT.TemplateCode == SelectedTemplate)
                        {

                            // On success the entry keeps its place in Reports with a fresh
                            // ReportFileTR, matching the template removal, so the loop indices
                            // stay valid.
                            if (reportsService.BeginRawOperation<ReportFileBM, ReportFileTR>(Core.BModel.TransactionType.Delete, this.Reports[i]))
                            {
                                this.Reports[i].TDT = new ReportFileTR();
                            }
                            else
                            {
                                check = false;
                            }
                        }
                    }

                    if (check)
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            string.Format(
                                SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ReportsPrintersRemoved"), this.SelectedPrinter),
                            false);
                    }
                    else
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                            string.Format(
                                SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById(
                                    "ReportsPrintersRemovedError"), this.SelectedPrinter),
                            false);
                    }

                }, null);

            navigationJournal.CurrentEntry.Parameters.Add("Modified", true);
        }

        /// <summary>
        /// Records Confirmed as false on the current journal entry's parameters and then navigates
        /// back without saving anything.
        /// </summary>
        public void CancelCommandExecute(object o)
        {
            this.navigationJournal.CurrentEntry.Parameters.Add("Confirmed", false);

            if (this.navigationJournal != null)
            {
                this.navigationJournal.GoBack();
            }
        }

        // Implement Navigation
        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this one shared instance for every navigation to the
            // view instead of creating another.
            return true;
        }

        /// <summary>
        /// Nothing is kept on leaving; OnNavigatedTo rebuilds the state on the next visit.
        /// </summary>
        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {

            // The flags are cleared before the selections. Setting each selection to null then
            // recomputes both flags as false, so every visit starts with no selection and the
            // only-selected mode off.
            this.GenerateOnlySelected = false;
            this.GenerateOnlyEnabled = false;
            this.SelectedPrinter = null;
            this.SelectedTemplate = null;
            

            // Each reload replaces the backing list and refills the same ObservableCollection, so
            // the codes shown and the BM entries the commands search come from the same query.
            printersList.Clear();
            printers = reportsService.GetRawItems<InstalledPrinterBM, InstalledPrinterTR>().ToList();
            foreach (var printer in printers)
            {
                this.printersList.Add(printer.TDT.PrinterCode);
            }

            templatesList.Clear();
            templates = reportsService.GetRawItems<TemplateBM, TemplateTR>().ToList();
            foreach (var template in templates)
            {
                this.templatesList.Add(template.TDT.TemplateCode);
            }

            // Reports is replaced with a new list on each visit. Entries blanked or added during
            // an earlier visit are dropped and reread from the database service.
            reports = new System.Collections.Generic.List<ReportFileBM>(reportsService.GetRawItems<ReportFileBM, ReportFileTR>()
                    .Select(c => c).ToList());

            // Captured last. Every command that writes Modified or Confirmed, or navigates back,
            // depends on this journal.
            this.navigationJournal = navigationContext.NavigationService.Journal;
        }

        /// <summary>
        /// Backing fields for Reports, Templates and Printers, assigned in the constructor
        /// (templates and printers) and reassigned in OnNavigatedTo.
        /// </summary>
        private System.Collections.Generic.List<ReportFileBM> reports;
        private System.Collections.Generic.List<TemplateBM> templates;
        private System.Collections.Generic.List<InstalledPrinterBM> printers;
    }
}
