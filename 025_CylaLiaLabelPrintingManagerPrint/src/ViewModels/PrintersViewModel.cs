/*
 * Backs the printer list screen: installed printer records are loaded from the database service
 * into a bound collection, with each stored one-letter manager type turned into display text and
 * turned back before saving. Commands open the edit and default-parameter views in the main
 * content region, delete a printer after a confirmation and then its report templates, and move
 * licenses between printers against a remaining count. Each navigation to the view fetches license
 * counts on a worker thread and merges records held by the local printer service into the list.
 * The load and delete callbacks post their collection changes through the captured synchronization
 * context.
 */
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Printers.Models;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Printers.ViewModels
{
    using CylaLia.LabelPrinting.API.Models;
    using CylaLia.LabelPrinting.Core.BModel;
    using CylaLia.LabelPrinting.Core.Database;
    using CylaLia.LabelPrinting.Core.Database.Models;
    using CylaLia.LabelPrinting.Manager.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The Export attribute makes this view model available from the MEF container; the services it
    /// needs arrive through the importing constructor.
    /// </summary>
    [Export]
    public class PrintersViewModel : BindableBase, INavigationAware
    {
        private const string PrintersView = "PrintersView";
        private const string EditPrinterView = "EditPrinterView";
        /// <summary>
        /// Key under which EditCommandExecute passes the printer code to the edit view; nameof
        /// makes its value the text PrinterId.
        /// </summary>
        private const string PrinterId = nameof(PrinterId);
        private const string DefaultParametersView = "DefaultPrinterProperties";

        /// <summary>
        /// Navigation keys that carry the printer code and printer type to the default parameters
        /// view.
        /// </summary>
        private const string PrinterParams = "PrinterParams";
        private const string PrinterType = "PrinterType";
        private readonly DelegateCommand<InstalledPrinterTR> addcommand;
        private readonly DelegateCommand<InstalledPrinterTR> editcommand;
        private readonly DelegateCommand<InstalledPrinterTR> deletecommand;
        private readonly DelegateCommand<InstalledPrinterTR> propertiescommand;
        private readonly DelegateCommand updatecommand;
        private readonly DelegateCommand assignlicensecommand;
        private readonly DelegateCommand removelicensecommand;
        /// <summary>
        /// Context captured at construction; background callbacks post through it so the bound
        /// collection and messages are changed on that context's thread.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;
        private readonly ObservableCollection<InstalledPrinterTR> printers;
        private InstalledPrinterTR selected;
        private readonly IRegionManager regionManager;
        private readonly IDatabaseService printersService;
        /// <summary>
        /// Bound by the view to show the delete confirmation; DeleteCommandExecute raises it.
        /// </summary>
        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        private SystemPrinters systemPrinters;
        private readonly IPrinterService localService;
        private readonly ILicenseService licenseService;
        private readonly IEventAggregator eventAggregator;
        private bool isconnectedToLots;
        /// <summary>
        /// Both counts are filled from the license service in OnNavigatedTo; UpdateCommandExecute
        /// uses AllPrintersNo minus RemainingLicense as the number of enabled rows that keep their
        /// license.
        /// </summary>
        private int AvailablePrintersNo;
        private int AllPrintersNo;
        /// <summary>
        /// Licenses not yet given to a row; reset to the available count on each visit, lowered by
        /// assignment and raised by removal.
        /// </summary>
        private int remaininglicense;

        [ImportingConstructor]
        public PrintersViewModel(IDatabaseService printersService, IRegionManager regionManager, IEventAggregator eventAggregator, ILicenseService licService, IPrinterService localService)
        {
            this.licenseService = licService;
            this.localService = localService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.eventAggregator = eventAggregator;
            // With no current context, a plain SynchronizationContext is used, whose Post queues
            // the callback to the thread pool.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            addcommand = new DelegateCommand<InstalledPrinterTR>(this.AddCommandExecute);
            editcommand = new DelegateCommand<InstalledPrinterTR>(this.EditCommandExecute);
            deletecommand = new DelegateCommand<InstalledPrinterTR>(this.DeleteCommandExecute);
            propertiescommand = new DelegateCommand<InstalledPrinterTR>(this.PropertiesCommandExecute);
            updatecommand = new DelegateCommand(this.UpdateCommandExecute);
            assignlicensecommand = new DelegateCommand(this.AssignLisenseCommandExecute);
            removelicensecommand = new DelegateCommand(this.RemoveLicenseCommandExecute);
            printers = new ObservableCollection<InstalledPrinterTR>();
            this.printersService = printersService;
            this.regionManager = regionManager;
            systemPrinters = new SystemPrinters();
            // The shared proxy printer list is reset to empty each time this view model is built.
            Static.ProxyPrinters = new List<KeyValuePair<string, string>>();
            // The load is asynchronous, so rows appear in Printers only when its posted callback
            // runs.
            loadInstalledPrinters();
            // System printer information is gathered on a worker thread and stored in
            // Static.Printers without the constructor waiting for it.
            Task.Run(() =>
            {
                Static.Printers = systemPrinters.GetInfo();
            });
        }
        /// <summary>
        /// Maps a stored one-letter manager type to display text, e.g. B gives Both; any other
        /// value, including a description, gives Not specified.
        /// </summary>
        private string typeManagerSymbolToDesc(string typeManagerName)
        {
            switch (typeManagerName)
            {
                case "L":
                    return "Label manager";

                case "R":
                    return "Report manager";

                case "B":
                    return "Both";

                default:
                    return "Not specified";
            }
        }

        /// <summary>
        /// Reverse of typeManagerSymbolToDesc, e.g. Report manager gives R; unknown text gives Not
        /// specified rather than a symbol.
        /// </summary>
        private string typeManagerDescToSymbol(string typeManagerName)
        {
            switch (typeManagerName)
            {
                case "Label manager":
                    return "L";

                case "Report manager":
                    return "R";

                case "Both":
                    return "B";

                default:
                    return "Not specified";
            }
        }

        /// <summary>
        /// Begins an asynchronous read of every installed printer record; the callback ends the
        /// read and posts to the captured context, where each row gets its type turned into a
        /// description and is added to the bound collection.
        /// </summary>
        private void loadInstalledPrinters()
        {
            this.printersService.BeginGetRawItems<InstalledPrinterBM, InstalledPrinterTR>(r =>
            {
                // This local list holds the read results and hides the field of the same name;
                // rows are added to the field's collection through the Printers property.
                var printers = printersService.EndGetItems<InstalledPrinterBM, InstalledPrinterTR>(r);
                synchronizationContext.Post(s =>
                {
                    foreach (var d in printers)
                    {
                        d.TDT.Type = typeManagerSymbolToDesc(d.TDT.Type);
                        this.Printers.Add(d.TDT);
                    }
                }, null);
            });
        }
        public ObservableCollection<InstalledPrinterTR> Printers
        {
            get { return this.printers; }
        }

        /// <summary>
        /// Row chosen in the view; the license commands act on it and do nothing while it is null.
        /// </summary>
        public InstalledPrinterTR Selected
        {
            get
            {
                return selected;
            }
            set
            {
                SetProperty(ref selected, value);
            }
        }
        /// <summary>
        /// Set true once the license service answered in OnNavigatedTo, and false when that call
        /// threw.
        /// </summary>
        public bool IsConnectedToLS
        {
            get { return isconnectedToLots; }
            set
            {
                SetProperty(ref isconnectedToLots, value);
            }
        }

        public int RemainingLicense
        {
            get { return remaininglicense; }
            set { SetProperty(ref remaininglicense, value); }
        }
        public ICommand AddCommand
        {
            get { return this.addcommand; }
        }

        public ICommand EditCommand
        {
            get { return this.editcommand; }
        }

        public ICommand DeleteCommand
        {
            get { return this.deletecommand; }
        }

        public ICommand PropertiesCommand
        {
            get { return this.propertiescommand; }
        }
        public ICommand AssignLisenseCommand
        {
            get { return this.assignlicensecommand; }
        }

        public ICommand RemoveLicenseCommand
        {
            get { return this.removelicensecommand; }
        }

        public ICommand UpdateCommand
        {
            get { return this.updatecommand; }
        }

        /// <summary>
        /// Opens the edit view with no parameters; the argument is not used.
        /// </summary>
        private void AddCommandExecute(InstalledPrinterTR TDT)
        {
            this.regionManager.RequestNavigate("MainContentRegion", new Uri(EditPrinterView, UriKind.Relative));
        }
        private void EditCommandExecute(InstalledPrinterTR TDT)
        {
            if (TDT == null)
            {
                return;
            }
            // Appending the parameters to the view name forms a query string, so the edit view
            // receives the printer code under the PrinterId key.
            var parameter = new NavigationParameters();
            parameter.Add(PrinterId, TDT.PrinterCode);
            this.regionManager.RequestNavigate("MainContentRegion", new Uri(EditPrinterView + parameter, UriKind.Relative));
        }

        private void DeleteCommandExecute(InstalledPrinterTR TDT)
        {
            // The confirmation callback hands the user's answer and the same row to
            // DeleteFromDatabase, which does nothing when the answer is no.
            this.ConfirmationRequest.Raise(new Confirmation() { Content = "DeleteData", Title = "Confirmation" }, c => this.DeleteFromDatabase(c.Confirmed, TDT));
        }
        /// <summary>
        /// Reads every report file record synchronously, keeps those with a matching printer code
        /// and starts a delete for each without waiting for results.
        /// </summary>
        private void deleteTemplatesByPrinterCode(string printerCode)
        {
            var l = this.printersService.GetRawItems<ReportFileBM, ReportFileTR>().Select(c => c).Where(c => c.TDT.PrinterCode == printerCode).ToList();
            foreach (var t in l)
                this.printersService.BeginRawOperation<ReportFileBM, ReportFileTR>(TransactionType.Delete, t);
        }
        private void DeleteFromDatabase(bool yes, InstalledPrinterTR tr)
        {
            if (yes)
            {
                // The record is put in the stored state (Update), the state the database service
                // deletes a record in.
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                // Templates are deleted only from the completion callback, once the printer
                // delete has succeeded.
                this.printersService.BeginOperation<InstalledPrinterBM, InstalledPrinterTR>(TransactionType.Delete, new InstalledPrinterBM(this.printersService.PassDbService(), tr), r =>
                {
                    // A null result from EndOperation is treated as a failed delete.
                    var deleted = this.printersService.EndOperation<InstalledPrinterBM, InstalledPrinterTR>(r) != null;
                    if (deleted)
                        deleteTemplatesByPrinterCode(tr.PrinterCode);
                    // The success message and the removal are posted through the captured context
                    // so the bound collection changes on its thread; on failure only the error
                    // message is published.
                    if (deleted && this.Printers != null && tr != null)
                    {
                        synchronizationContext.Post(s =>
                        {
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ObjectsDeletedSuccess"));
                            this.Printers.Remove(tr);
                        }, null);
                    }
                    else
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CannotDeleteThisObject"));
                });
            }
        }
        /// <summary>
        /// Passes the row's printer code and printer type to the default parameters view as query
        /// parameters.
        /// </summary>
        private void PropertiesCommandExecute(InstalledPrinterTR TDT)
        {
            var parameters = new NavigationParameters();
            parameters.Add(PrinterParams, TDT.PrinterCode);
            parameters.Add(PrinterType, TDT.PrinterType);
            this.regionManager.RequestNavigate("MainContentRegion", new Uri(DefaultParametersView + parameters, UriKind.Relative));
        }

        /// <summary>
        /// Changes only the in-memory row and counter; nothing is stored until UpdateCommandExecute
        /// runs. Example: with RemainingLicense at 2, an unlicensed selected row is enabled and 1
        /// remains; at 0 a message is shown and the row is unchanged.
        /// </summary>
        public void AssignLisenseCommandExecute()
        {
            if (Selected == null)
                return;
            if (Selected.IsEnabled)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("AlreadyHasALicense"));
                return;
            }
            if (RemainingLicense <= 0)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("All licenses have been used."));
                return;
            }
            Selected.IsEnabled = true;
            RemainingLicense--;
            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("License assigned."));
        }

        /// <summary>
        /// Reverse of assignment: clears the selected row's IsEnabled and returns the license to
        /// the counter, again only in memory.
        /// </summary>
        public void RemoveLicenseCommandExecute()
        {
            if (Selected == null)
                return;
            if (!Selected.IsEnabled)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("It does not have a license."));
                return;
            }
            selected.IsEnabled = false;
            RemainingLicense++;
            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("License has been removed."));
        }

        public void UpdateCommandExecute()
        {
            // Walking the list in order, the first tmp enabled rows keep their license and later
            // enabled rows are turned off. Example: AllPrintersNo 5 and RemainingLicense 2 give
            // tmp 3, so with four enabled rows the fourth is disabled.
            int tmp = AllPrintersNo - RemainingLicense;
            foreach (var row in Printers)
            {
                if (row.IsEnabled)
                {
                    if (tmp > 0)
                        tmp--;
                    else
                        row.IsEnabled = false;
                }
            }
            try
            {
                foreach (var row in Printers)
                {
                    var mod = new InstalledPrinterBM(this.printersService.PassDbService(), row);
                    // Rows hold the description, so a Type longer than one character is turned
                    // back into its symbol before the update, then restored to the description for
                    // display.
                    if (mod.TDT.Type.Length > 1)
                        mod.TDT.Type = typeManagerDescToSymbol(mod.TDT.Type);
                    // The update is started without a callback, so the loop does not wait for it.
                    this.printersService.BeginRawOperation<InstalledPrinterBM, InstalledPrinterTR>(TransactionType.Update, mod);
                    mod.TDT.Type = typeManagerSymbolToDesc(mod.TDT.Type);
                }
                {
                    // Codes of the rows still enabled after the trim above are handed to the
                    // license service.
                    var printers = new List<string>();
                    foreach (var printer in Printers)
                    {
                        if (printer.IsEnabled)
                        {
                            printers.Add(printer.PrinterCode);
                        }
                    }
                    licenseService.SavePrinterCodes(printers);
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrintersUpdated"));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the updates or the license save are logged and shown as a
                // generic message; updates already started are not undone.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(ex.Message);
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("couldnotupdate"));
            }


        }

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation to the view, so
        /// OnNavigatedTo runs again against the same list.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        { }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // License counts are fetched on a worker thread; the rest of this method runs without
            // waiting for them.
            Task.Run(() =>
            {
                try
                {
                    AvailablePrintersNo = licenseService.GetAvailablePrintersNo();
                    RemainingLicense = AvailablePrintersNo;
                    AllPrintersNo = licenseService.GetPrintersNo();
                    synchronizationContext.Post(d =>
                    {
                        IsConnectedToLS = true;
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("LicSerConnected"));
                    }, null);
                }
                catch
                {
                    IsConnectedToLS = false;
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("LicSerConnectionFailed"));
                }
            });
            // When a row is selected and the navigation carried a Printer record, the selected
            // row's type is refreshed from that record and turned into its description.
            if (Selected != null)
            {
                var temp = navigationContext.Parameters["Printer"];
                if (temp != null)
                {
                    Printers.Where(c => c.PrinterCode == Selected.PrinterCode).FirstOrDefault().Type = typeManagerSymbolToDesc(((InstalledPrinterBM)temp).TDT.Type);
                }
            }
            // Each record from the local printer service replaces the row with the same printer
            // code or is appended when the code is new; Clean is called on the service afterwards.
            foreach (var item in localService.Retrieve())
            {
                if (Printers.Any(c => c.PrinterCode == item.TDT.PrinterCode))
                {
                    var old = Printers.Where(c => c.PrinterCode == item.TDT.PrinterCode).First();
                    // Removing and inserting at the same index keeps the row's place in the list.
                    var rowIndex = Printers.IndexOf(old);
                    Printers.RemoveAt(rowIndex);
                    Printers.Insert(rowIndex, item.TDT);
                }
                else
                    Printers.Add(item.TDT);
            }
            localService.Clean();
        }
    }
}
