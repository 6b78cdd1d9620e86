/*
 * Loads the stored SQL query for one transaction type, lets the user edit it, and saves it through
 * the SAP service in a Prism view model. OnNavigatedTo reads the TransactionType parameter,
 * fetches the query record and the matching transaction type record, and sets whether a save will
 * add or update. ExecuteCommand validates, marks the object state, and starts an asynchronous
 * operation whose callback posts the result back to the captured synchronization context. The type
 * field is the shared state tying these steps together. Loading and outcome messages go to the
 * info panel through the event aggregator, and CancelCommand steps back through the navigation
 * journal.
 */
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// NonShared creation and KeepAlive false give each navigation its own instance, which the
    /// region drops once the view is navigated away from.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class EditQueryViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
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

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        public InteractionRequest<Notification> NotificationRequest { get; private set; }

        /// <summary>
        /// Starts as Update on each navigation, becomes Add when no query record exists yet, and
        /// returns to Update after a successful save.
        /// </summary>
        private TransactionType type;
        private const string TransactionTypeParam = "TransactionType";
        private readonly DelegateCommand<RequestQueriesBM> executecommand;
        private readonly DelegateCommand cancelcommand;
        private RequestQueriesBM requestQueriesBM;
        private readonly SynchronizationContext synchronizationContext;
        private IRegionNavigationJournal navigationJournal;
        private IRegionManager regionManager;
        private readonly ISAPService sapService;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Filled from the transaction type record in GetData and used only in the header built by
        /// OnNavigatedTo.
        /// </summary>
        private string description = "";


        [ImportingConstructor]
        public EditQueryViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
        {
            this.sapService = sapService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            NotificationRequest = new InteractionRequest<Notification>();

            // Without a current context, the fallback's Post queues work on the thread pool
            // instead of the UI thread.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();

            executecommand = new DelegateCommand<RequestQueriesBM>(ExecuteCommandExecute);
            cancelcommand = new DelegateCommand(CancelCommandExecute);
            state = StateEnum.Ready;
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
        }


        /// <summary>
        /// True only while a save would update an existing record.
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

        public RequestQueriesBM RqryBM
        {
            get { return requestQueriesBM; }
            set
            {
                SetProperty(ref requestQueriesBM, value);
            }
        }

        /// <summary>
        /// Returns a failed result with a message instead of throwing when no service was supplied.
        /// </summary>
        public SqlExecutionResult TestQuery(string sql)
        {
            return sapService == null
                ? new SqlExecutionResult { Success = false, Error = "SAP service is not available." }
                : sapService.ExecuteSql(sql);
        }

        private void ExecuteCommandExecute(object ignore)
        {
            // The validation rules depend on whether the record is being added or updated.
            if (!requestQueriesBM.ValidateData(type))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datanotvalidated"));
                return;
            }

            // Add marks the record as new; any other type marks it as already read from the
            // source.
            if (type == TransactionType.Add)
                requestQueriesBM.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
            else
                requestQueriesBM.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;

            // Stays Busy until the asynchronous callback sets Done, whether or not the save
            // succeeded.
            State = StateEnum.Busy;
            sapService.BeginOperation<RequestQueriesBM, RequestQueriesTR>(type, requestQueriesBM, r =>
            {
                var result = sapService.EndOperation<RequestQueriesBM, RequestQueriesTR>(r);
                State = StateEnum.Done;
                if (result != null)
                {
                    // The new record and the switch to Update happen on the captured context, so a
                    // second execute after a first add updates rather than adds again.
                    synchronizationContext.Post(s =>
                    {
                        requestQueriesBM = result;
                        type = TransactionType.Update;
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datapublished"));
                    }, null);
                }
                else
                {
                    // A null result publishes the failure message from the callback's own thread,
                    // not through the captured context.
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("couldnotupdate"));
                }
            }, null);
        }

        private void CancelCommandExecute()
        {
            // The journal is only set in OnNavigatedTo, so before that Cancel does nothing.
            if (navigationJournal != null)
            {
                navigationJournal.GoBack();
            }
        }
        /// <summary>
        /// Runs two synchronous lookups with the same value: the query record by U_TransactionType
        /// and the type record by U_Name.
        /// </summary>
        private void GetData(string transactionType)
        {
            requestQueriesBM = sapService.GetItem<RequestQueriesBM, RequestQueriesTR>(new DbParameters(
                new BaseParameters
                {
                    Name = "U_TransactionType",
                    ParameterType = typeof(string),
                    Value = transactionType
                }));

            var transactionTypesBM = sapService.GetItem<TransactionTypesBM, TransactionTypesTR>(new DbParameters(
                new BaseParameters
                {
                    Name = "U_Name",
                    ParameterType = typeof(string),
                    Value = transactionType
                }));

            // A null U_TransactionType means no stored query was found, so the record is seeded
            // with the type's name and will be added on save.
            if (requestQueriesBM.TDT.U_TransactionType is null)
            {
                requestQueriesBM.TDT.U_TransactionType = transactionTypesBM.TDT.U_Name;
                type = TransactionType.Add;

            }
            description = transactionTypesBM.TDT.U_Description;
        }
        private void GetEventRequestQueries(string transactionType)
        {
            // Shows a loading message, then clears it by publishing an empty string once the
            // blocking load returns.
            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("GettingData"), true);
            GetData(transactionType);
            eventAggregator.GetEvent<InfoPanelEvent>().Publish(string.Empty);
        }

        /// <summary>
        /// Always lets navigation proceed without asking the user anything.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string transactionType = (string)navigationContext.Parameters[TransactionTypeParam];
            UControlName = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("EditQuery");
            // Defaults to Update before loading; GetData switches to Add when the record is
            // missing.
            type = TransactionType.Update;
            navigationJournal = navigationContext.NavigationService.Journal;
            GetEventRequestQueries(transactionType);
            // Replaces the temporary title, e.g. type "X" with description "Y" gives "Transaction
            // type: [X], Y".
            UControlName = string.Format("Transaction type: [{0}], {1}", RqryBM.TDT.U_TransactionType, description);
        }

        /// <summary>
        /// Returning false makes Prism create a new view for every navigation instead of reusing
        /// this one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }
    }
}
