/*
 * View model for the add/edit printer type screen. Navigating in decides the mode: a PrinterTypeId
 * parameter loads that record for Update, and no parameter creates an empty record for Add. The
 * execute command validates the record for that mode and runs the database operation
 * asynchronously. On success it posts back through the captured synchronization context to show
 * the result, pass it to the local printer-types service and, in Add mode, reset to a blank
 * record. Cancel goes back through the journal captured in OnNavigatedTo, so it does nothing until
 * a navigation has arrived.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Infrastructure.Helpers;
using CylaLia.LabelPrinting.Manager.PrinterTypes.Models;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.PrinterTypes.ViewModels
{
    /// <summary>
    /// NonShared with KeepAlive false means each navigation gets a new instance, and the view
    /// leaves the region once navigated away, so the mode and record never carry over.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class EditPrinterTypeViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        #region Fields

        /// <summary>
        /// Free at construction, Look while a database operation is in flight, Ready once its
        /// callback has run.
        /// </summary>
        private StateEnum state;
        private string ucontrolname;
        /// <summary>
        /// Add or Update, set only in OnNavigatedTo; it drives validation, the database operation,
        /// KeyColumn and ClearIfNecessary.
        /// </summary>
        private TransactionType type;

        /// <summary>
        /// Navigation parameter key carrying the code of the record to edit, read by both
        /// OnNavigatedTo and IsNavigationTarget.
        /// </summary>
        private const string PrinterTypeId = "PrinterTypeId";

        private readonly DelegateCommand<PrinterTypeBM> executecommand;
        private readonly DelegateCommand cancelcommand;
        private readonly DelegateCommand searchcommand;
        private PrinterTypeBM printertypeBM;

        private readonly SynchronizationContext synchronizationContext;
        private readonly IPrinterTypesService localService;
        private readonly IDatabaseService printertypesService;
        private IRegionNavigationJournal navigationJournal;
        private IRegionManager regionManager;
        private IEventAggregator eventAggregator;

        #endregion

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        public InteractionRequest<Notification> NotificationRequest { get; private set; }

        [ImportingConstructor]
        public EditPrinterTypeViewModel(IDatabaseService printertypesService, IRegionManager regionManager,
            IEventAggregator eventAggregator, IPrinterTypesService localService)
        {
            this.localService = localService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            NotificationRequest = new InteractionRequest<Notification>();
            // Captured here so the database callback can post UI-bound updates back; when no
            // context is current, the plain fallback's Post runs the work on the thread pool.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            executecommand = new DelegateCommand<PrinterTypeBM>(ExecuteCommandExecute);
            cancelcommand = new DelegateCommand(CancelCommandExecute);
            searchcommand = new DelegateCommand(SearchCommandExecute);
            state = StateEnum.Free;
            this.printertypesService = printertypesService;
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
        }

        public StateEnum State
        {
            get { return state; }
            private set { SetProperty(ref state, value); }
        }

        public string UControlName
        {
            get { return ucontrolname; }
            private set { SetProperty(ref ucontrolname, value); }
        }

        /// <summary>
        /// Has no setter, so OnNavigatedTo raises its change notification by hand after setting
        /// type.
        /// </summary>
        public bool KeyColumn
        {
            get { return type == TransactionType.Update; }
        }

        public ICommand ExecuteCommand
        {
            get { return executecommand; }
        }

        public ICommand CancelCommand
        {
            get { return cancelcommand; }
        }

        public ICommand SearchCommand
        {
            get { return searchcommand; }
        }

        public PrinterTypeBM PrinterTypeBM
        {
            get { return printertypeBM; }
            set { SetProperty(ref printertypeBM, value); }
        }

        /// <summary>
        /// Always lets navigation away proceed, with no prompt about unsaved edits.
        /// </summary>
        void IConfirmNavigationRequest.ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback.Invoke(true);
        }

        /// <summary>
        /// The command argument is ignored; the record bound to PrinterTypeBM is what gets saved.
        /// </summary>
        private void ExecuteCommandExecute(object ignore)
        {
            // Invalid data stops here with a message, and State stays unchanged.
            if (!PrinterTypeBM.ValidateData(type))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datanotvalidated"));
                return;
            }

            State = StateEnum.Look;

            // The operation kind comes from type, so the same command both inserts (Add) and
            // updates (Update); a null result from EndOperation is treated as failure.
            printertypesService.BeginOperation<PrinterTypeBM, PrinterTypeTR>(type, PrinterTypeBM, r =>
            {
                var result = printertypesService.EndOperation<PrinterTypeBM, PrinterTypeTR>(r);

                State = StateEnum.Ready;

                if (result != null)
                {
                    // Posted so the property change, the list update and the reset run on the
                    // captured context.
                    synchronizationContext.Post(s =>
                    {
                        PrinterTypeBM = result;
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datapublished"));
                        localService.AddAnItem(PrinterTypeBM);
                        // Runs after AddAnItem, so the saved record is handed over before an Add
                        // form is blanked.
                        ClearIfNecessary();
                    }, null);
                    return;
                }

                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("couldnotupdate"));
            }, null);
        }


        /// <summary>
        /// Does nothing if no navigation has supplied a journal yet.
        /// </summary>
        private void CancelCommandExecute()
        {
            if (navigationJournal != null)
                navigationJournal.GoBack();
        }

        /// <summary>
        /// Lets the user pick a driver file, starting in a Drivers folder next to the parent of the
        /// assembly directory when that folder exists. If resolving the path fails, only a message
        /// is shown and the dialog opens at its default location. Cancelling leaves the stored
        /// driver name untouched.
        /// </summary>
        private void SearchCommandExecute()
        {
            var fileName = string.Empty;

            var dialog = new OpenFileDialog();
            try
            {
                // For example, an assembly directory of C:\App\bin gives C:\App\Drivers.
                var driverFolderPath = Path.Combine(Directory.GetParent(AssemlyLocator.AssemblyDirectory).FullName, "Drivers");
                if (Directory.Exists(driverFolderPath))
                    dialog.InitialDirectory = driverFolderPath;
            }
            catch
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("DriverFolderNotFound"));
            }

            if (dialog.ShowDialog() != true)
                return;

            // CheckFileExists is the dialog's option, true by default, so the chosen full path is
            // stored; with it off, an empty string would be stored instead.
            if (dialog.CheckFileExists)
                fileName = dialog.FileName;

            PrinterTypeBM.TDT.PrinterDriverName = fileName;
        }

        /// <summary>
        /// Only Add mode resets to a fresh record; in Update the saved result stays on screen.
        /// </summary>
        private void ClearIfNecessary()
        {
            if (type == TransactionType.Add)
            {
                PrinterTypeBM = new PrinterTypeBM(printertypesService.PassDbService(), new PrinterTypeTR());
            }
        }

        /// <summary>
        /// Prism asks whether this instance can serve the request. A fresh instance with no record
        /// accepts any request. Otherwise only a request whose PrinterTypeId equals the loaded code
        /// matches, so an Add request without the parameter gets a new instance.
        /// </summary>
        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            if (PrinterTypeBM == null)
                return true;

            var printertypeCode = navigationContext.Parameters[PrinterTypeId];

            return printertypeCode != null && Equals(printertypeCode, PrinterTypeBM.TDT.PrinterTypeCode);
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            var printertypeCode = navigationContext.Parameters[PrinterTypeId];
            if (printertypeCode != null)
            {
                // Loads the single record matching the PrinterTypeCode taken from the navigation
                // parameter.
                PrinterTypeBM = printertypesService.GetItem<PrinterTypeBM, PrinterTypeTR>(new DbParameters(new BaseParameters
                {
                    Name = "PrinterTypeCode",
                    ParameterType = typeof(string),
                    Value = printertypeCode
                }));
                // Marks the loaded record as read from the data source before editing starts.
                printertypeBM.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                UControlName = CurrentProfile.Instance.Lang.GetMessageById("EditPrinterType");
                type = TransactionType.Update;
            }
            else
            {
                PrinterTypeBM = new PrinterTypeBM(printertypesService.PassDbService(), new PrinterTypeTR());
                UControlName = CurrentProfile.Instance.Lang.GetMessageById("AddNewPrinterType");
                type = TransactionType.Add;
            }

            OnPropertyChanged("KeyColumn");

            // Kept so CancelCommand can return to the previous view.
            navigationJournal = navigationContext.NavigationService.Journal;
        }
    }
}
