/*
 * A Prism view model that adds a new installed-printer record or edits an existing one, with the
 * mode chosen when the view is navigated to. OnNavigatedTo either loads the record named by the
 * PrinterId parameter for update or creates a blank record for add, and keeps the navigation
 * journal. The constructor starts an asynchronous load of printer type codes into PrinterTypeEnum
 * and hands the additions to the captured synchronization context. ExecuteCommand validates the
 * record, marks its object state and sends it asynchronously; on success it swaps in the returned
 * record, notifies the info panel and passes the record to the local printer service.
 * CancelCommand steps back through the journal.
 */
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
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
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Printers.ViewModels
{
    /// <summary>
    /// NonShared creation gives every import a new instance, and KeepAlive false lets the region
    /// drop the view once it is deactivated, so add and edit sessions never share state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class EditPrinterViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        #region Properties
        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        public InteractionRequest<Notification> NotificationRequest { get; private set; }

        private StateEnum state;
        public StateEnum State
        {
            get { return state; }
            private set { SetProperty(ref state, value); }
        }

        private string ucontrolname;
        public string UControlName
        {
            get { return ucontrolname; }
            private set { SetProperty(ref ucontrolname, value); }
        }

        /// <summary>
        /// Set only in OnNavigatedTo; it drives KeyColumn, the validation rules, the database
        /// operation and whether the form is reset after a save.
        /// </summary>
        private TransactionType type;
        /// <summary>
        /// Computed from the mode, so OnNavigatedTo raises its change notification by hand after
        /// setting the mode.
        /// </summary>
        public bool KeyColumn
        {
            get { return type == TransactionType.Update; }
        }

        /// <summary>
        /// Key of the navigation parameter that carries the printer code; its absence means add
        /// mode.
        /// </summary>
        private const string PrinterId = "PrinterId";

        private List<string> isenabledenum;
        private List<string> printertypeenum;

        public List<string> PrinterTypeEnum
        {
            get { return printertypeenum; }
        }

        public List<string> IsEnabledEnum
        {
            get { return isenabledenum; }
        }

        #endregion Properties

        #region Constructor

        [ImportingConstructor]
        public EditPrinterViewModel(IDatabaseService printersService, IEventAggregator eventAggregator, IPrinterService localService)
        {
            this.localService = localService;
            state = StateEnum.Phone;
            this.eventAggregator = eventAggregator;
            // Without a current context a default one is created, and its Post then runs callbacks
            // on a thread-pool thread rather than the UI thread.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();

            executecommand = new DelegateCommand<InstalledPrinterTR>(this.ExecuteCommandExecute);
            cancelcommand = new DelegateCommand(this.CancelCommandExecute);

            this.printersService = printersService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            NotificationRequest = new InteractionRequest<Notification>();

            printertypeenum = new List<string>();
            isenabledenum = new List<string>(new string[] { "No", "Yes" });

            // The completion callback runs on whatever thread finishes the request, so the list
            // additions are posted to the captured context.
            printersService.BeginGetRawItems<PrinterTypeBM, PrinterTypeTR>(r =>
            {
                var printers = printersService.EndGetItems<PrinterTypeBM, PrinterTypeTR>(r);
                synchronizationContext.Post(s =>
                {
                    foreach (var printer in printers)
                    {
                        printertypeenum.Add(printer.TDT.PrinterTypeCode);
                    }
                }, null);
            }, null);
        }

        #endregion Constructor

        #region Commands

        private readonly DelegateCommand<InstalledPrinterTR> executecommand;
        public ICommand ExecuteCommand
        {
            get { return executecommand; }
        }

        private readonly DelegateCommand cancelcommand;
        public ICommand CancelCommand
        {
            get { return cancelcommand; }
        }

        #endregion Commands

        #region Backing fields

        private InstalledPrinterBM printerBM;

        public InstalledPrinterBM PrinterBM
        {
            get { return printerBM; }
            set { SetProperty(ref printerBM, value); }
        }

        #endregion Backing fields

        #region Private Fields

        private readonly SynchronizationContext synchronizationContext;
        private readonly IPrinterService localService;
        private readonly IDatabaseService printersService;

        private IRegionNavigationJournal navigationJournal;
        private IEventAggregator eventAggregator;
        private bool firststatus;

        #endregion Private Fields

        #region Private Methods

        void IConfirmNavigationRequest.ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is always allowed, with no prompt about unsaved changes.
            continuationCallback(true);
        }

        private void ExecuteCommandExecute(InstalledPrinterTR printer)
        {
            // Validation depends on the mode; on failure only a message is published and nothing
            // is sent.
            if (!PrinterBM.ValidateData(type))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datanotvalidated"));
                return;
            }
            State = StateEnum.WaitingForConfirmation;
            // A new record is marked NewInstance; an edited one keeps the ReaderFromSource state
            // it was given when loaded.
            if (type == TransactionType.Add)
            {
                PrinterBM.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
            }
            else
            {
                PrinterBM.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
            }
            printersService.BeginOperation<InstalledPrinterBM, InstalledPrinterTR>(type, printerBM, new System.AsyncCallback(r =>
            {
                var result = printersService.EndOperation<InstalledPrinterBM, InstalledPrinterTR>(r);
                // Set on the completion thread, not through the posted callback, so its change
                // notification is raised from that thread.
                State = StateEnum.Finished;
                // A null result is treated as failure, and that message is published directly from
                // the completion thread.
                if (result != null)
                {
                    synchronizationContext.Post(s =>
                    {
                        PrinterBM = result;

                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datapublished"));
                        localService.AddAnItem(PrinterBM);
                        // Runs after AddAnItem so the saved record is handed over before add mode
                        // replaces PrinterBM with a blank one for the next entry.
                        ClearIfNecessary();
                    }, null);
                }
                else
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("couldnotupdate"));
                }
            }), null);
        }

        private void CancelCommandExecute()
        {
            // The journal is only known after OnNavigatedTo; before that, cancel does nothing.
            if (navigationJournal != null)
            {
                navigationJournal.GoBack();
            }
        }

        private void ClearIfNecessary()
        {
            if (type == TransactionType.Add)
            {
                PrinterBM = new InstalledPrinterBM(printersService.PassDbService(), new InstalledPrinterTR());
            }
        }

        #endregion Private Methods

        #region Navigation

        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            // A fresh instance with no record accepts any navigation request.
            if (PrinterBM == null)
            {
                return true;
            }
            var id = navigationContext.Parameters[PrinterId];

            // Casting to object makes == a reference comparison, so the instance is reused only
            // when the parameter is the very same object as the loaded PrinterCode.
            return id != null && id == (object)PrinterBM.TDT.PrinterCode;
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            var parameter = navigationContext.Parameters[PrinterId];
            if (parameter != null)
            {
                // Synchronous lookup by PrinterCode using the parameter value as passed.
                PrinterBM = printersService.GetItem<InstalledPrinterBM, InstalledPrinterTR>(new DbParameters(
                new BaseParameters
                {
                    Name = "PrinterCode",
                    ParameterType = typeof(string),
                    Value = parameter
                }));
                PrinterBM.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                UControlName = "Edit Printer";
                type = TransactionType.Update;
            }
            else
            {
                // A blank record built over the service's database connection starts add mode.
                PrinterBM = new InstalledPrinterBM(printersService.PassDbService(), new InstalledPrinterTR());
                UControlName = "Add New Printer";
                type = TransactionType.Add;
            }
            OnPropertyChanged("KeyColumn");
            // Keeps the record's IsEnabled value as it was on arrival.
            firststatus = PrinterBM.TDT.IsEnabled;
            // Stored so CancelCommand can go back to the previous view.
            navigationJournal = navigationContext.NavigationService.Journal;
        }

        #endregion Navigation
    }
}
