/*
 * Lists, adds, edits and removes auto trigger records through the SAP service, and saves all
 * pending changes in one update pass. Navigating to the view connects on a background task with
 * the passed database name. It then loads transaction types and request codes before the auto
 * triggers, because each trigger row is matched against those two lists while it is built. Loaded
 * rows are posted to the captured synchronization context along with a deep-copied baseline, which
 * the update pass compares against so that only changed stored rows are sent. New rows carry code
 * -1, and deletions of stored rows wait in a queue of DocEntry values until the next update.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Infrastructure.Helpers;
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

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// MEF builds a new instance for each import, and the region drops the view when it is
    /// navigated away from, so every visit starts with empty collections and an empty delete queue.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class AutoTriggersViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        private readonly DelegateCommand addautotriggercommand;

        private readonly DelegateCommand deleteautotriggercommand;
        private readonly DelegateCommand closecommand;
        private readonly DelegateCommand updatecommand;
        private readonly IRegionManager regionManager;
        private readonly SynchronizationContext synchronizationContext;
        private readonly ISAPService sapService;
        private StateEnum State = StateEnum.Listing;
        private ObservableCollection<TransactionTypesTR> objecttypes;
        private ObservableCollection<RequestsQ> requestcodes;

        private ObservableCollection<AutoTriggersAltTR> autotriggers;
        private bool updateEnabled = false;
        private AutoTriggersAltTR selected;
        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        public EventActionEnum EventActionEnum;
        private IRegionNavigationJournal navigationJournal;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Baseline snapshot of the rows as loaded or as last added, keyed by DocEntry during the
        /// update pass. It stays null until the first GetData post arrives.
        /// </summary>
        private List<AutoTriggersAltTR> DeepCopyMappers;

        /// <summary>
        /// DocEntry values of stored rows the user removed. They are deleted only when the update
        /// pass runs, and a failed delete stays in the queue for the next pass.
        /// </summary>
        private List<int> deleteList = new List<int>();

        [ImportingConstructor]
        public AutoTriggersViewModel(IRegionManager rm, IEventAggregator eventAggregator, ISAPService sapService)
        {
            // Outside a UI context the fallback SynchronizationContext posts callbacks to the
            // thread pool, so collection updates are not marshalled to any particular thread.
            this.synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.regionManager = rm;
            this.sapService = sapService;
            this.eventAggregator = eventAggregator;
            this.addautotriggercommand = new DelegateCommand(AddAutoTriggerCommandExecute);

            this.deleteautotriggercommand = new DelegateCommand(DeleteAutoTriggerCommandExecute);

            this.updatecommand = new DelegateCommand(UpdateCommandExecute);

            this.closecommand = new DelegateCommand(CloseCommandExecute);
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            AutoTriggers = new ObservableCollection<AutoTriggersAltTR>();
        }

        public ObservableCollection<TransactionTypesTR> ObjectTypes
        {
            get { return objecttypes; }
            set { SetProperty(ref objecttypes, value, nameof(ObjectTypes)); }
        }

        public ObservableCollection<RequestsQ> RequestCodes
        {
            get { return requestcodes; }
            set { SetProperty(ref requestcodes, value, nameof(RequestCodes)); }
        }

        public ObservableCollection<AutoTriggersAltTR> AutoTriggers
        {
            get { return autotriggers; }
            set { SetProperty(ref autotriggers, value, nameof(AutoTriggers)); }
        }

        public AutoTriggersAltTR Selected
        {
            get { return selected; }
            set { SetProperty(ref selected, value, nameof(Selected)); }
        }

        public ICommand AddAutoTriggerCommand => addautotriggercommand;
        public ICommand RemoveAutoTriggerCommand => deleteautotriggercommand;

        public ICommand UpdateCommand => updatecommand;
        public ICommand CloseCommand => closecommand;

        public bool UpdateEnabled
        {
            get
            {
                return updateEnabled;
            }

            set
            {
                SetProperty(ref updateEnabled, value, nameof(UpdateEnabled));
            }
        }

        private void AddAutoTriggerCommandExecute()
        {
			// Code -1 marks a row that has never been stored. Delete and update both branch on it.
			AutoTriggers.Add(new AutoTriggersAltTR() { Code = -1, U_SurveillanceQuery = "", U_PostWorkoutQuery = "", U_RequestQueryCode = "", U_Requester = "SAP" });
			
        }

        private void DeleteAutoTriggerCommandExecute()
        {
            // With nothing selected, the user only gets an info-panel message and nothing is
            // removed.
            if (Selected == null)
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("NoItemSelected"), false);
            }
            else
            {
                // A row that was never stored has nothing to delete at the source, so it is only
                // dropped from the collection.
                if (Selected.Code != -1)
                {
                    deleteList.Add(Selected.DocEntry);
                }
                AutoTriggers.Remove(Selected);
            }

        }
        private void UpdateCommandExecute()
        {
            // Counts only the exceptions raised while building models or starting operations
            // inside these loops. The add runs its completion callback later, outside this count.
            int errorCounter = 0;
            foreach (AutoTriggersAltTR item in AutoTriggers)
            {
                try
                {
                    AutoTriggersBM model = new AutoTriggersBM(sapService.PassDbService(), item.GetRealTRModel());
                    // Unsaved rows go through an asynchronous add. Stored rows are compared with
                    // their baseline entry and updated only when a field differs.
                    if (item.Code == -1)
                    {
                        this.sapService.BeginOperation<AutoTriggersBM, AutoTriggersTR>(TransactionType.Add, model, (r) =>
                        {
                            // Once the add completes, the row no longer carries -1, so a later
                            // save will not add it a second time. A stored row takes the key the
                            // object service gave it and gets a baseline, so later edits and
                            // deletes reach that record.
                            item.Code = 0;
                            // When EndOperation returns null, the row still loses its -1 code, but
                            // no DocEntry is set and no baseline entry is added for it.
                            if (this.sapService.EndOperation<AutoTriggersBM, AutoTriggersTR>(r) != null)
                            {
                                item.DocEntry = Convert.ToInt32(this.sapService.PassDbService().Transformer.GetLatestId());
                                synchronizationContext.Post(s => DeepCopyMappers.AddRange(ObservableCollectionHelpers.DeepCopyList(new List<AutoTriggersAltTR> { item })), null);
                            }
                        }, null);
                    }
                    else
                    {
                        // Finds the baseline row by DocEntry. If there is no match, x is null and
                        // TriggersEqual reports the row as unchanged, so no update is sent.
                        AutoTriggersAltTR x = DeepCopyMappers.Where(c => c.DocEntry == item.DocEntry).FirstOrDefault();
                        if (!TriggersEqual(model.TDT,x))
                        {
                            // Sets the same object state that the delete path sets on its stub
                            // record before the operation is issued.
                            model.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                            this.sapService.BeginOperation<AutoTriggersBM, AutoTriggersTR>(TransactionType.Update, model, null, null);

                        }
                    }
                }
                catch
                {
                    errorCounter += 1;
                }
            }
            // The loop below removes successful entries from deleteList, and removing from the
            // list being enumerated would throw. Iterating a copy avoids that.
            var deleteCopy = new List<int>();
            foreach (int item in deleteList)
                deleteCopy.Add(item);
            foreach (var item in deleteCopy)
            {
                try
                {
                    IDbService test = this.sapService.PassDbService();
                    // A stub holding only the DocEntry is enough to identify the record to delete.
                    AutoTriggersTR trest = new AutoTriggersTR() { DocEntry = item };
                    trest.ObjectState = TRStateEnumeration.ReaderFromSource;
                    AutoTriggersBM mtest = new AutoTriggersBM(test, trest);
                    mtest.Delete();
                    deleteList.Remove(item);
                }
                catch
                {
                    errorCounter += 1;
                }
            }
            // The summary is published when the loops finish, which can be before the asynchronous
            // adds complete.
            if (errorCounter > 0)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(string.Format(CurrentProfile.Instance.Lang.GetMessageById("XErrorsDuringUpdate"), errorCounter), false);

            }
            else
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("UpdateCompleted"), false);
            }

        }

        /// <summary>
        /// Compares the editable fields plus DocEntry. A null baseline counts as equal. For
        /// example, a row whose U_PrinterCode changed from "P1" to "P2" returns false and is
        /// updated.
        /// </summary>
        private bool TriggersEqual(AutoTriggersTR r1, AutoTriggersTR r2)
        {
            if (r2 == null) return true;
            return r1.DocEntry == r2.DocEntry
                    && r1.U_SurveillanceQuery == r2.U_SurveillanceQuery
                    && r1.U_RequestQueryCode == r2.U_RequestQueryCode
                    && r1.U_Requester == r2.U_Requester
                    && r1.U_PrinterCode == r2.U_PrinterCode
                    && r1.U_PostWorkoutQuery == r2.U_PostWorkoutQuery
                    && r1.U_TransactionType == r2.U_TransactionType;
        }

        private void CloseCommandExecute()
        {
            // NavigationParameters renders as a query string, so the target becomes CompaniesView
            // followed by ?View=EventTriggersView.
            NavigationParameters navigationParameters = new NavigationParameters();
            navigationParameters.Add("View", "EventTriggersView");
            this.regionManager.RequestNavigate("MainContentRegion", new Uri("CompaniesView" + navigationParameters, UriKind.Relative));
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is never blocked. Edits that were not saved are simply dropped along
            // with the non-kept-alive view.
            continuationCallback(true);
        }

        private void GetTransactionTypes()
        {
            // Assigns the backing field, so no change notification is raised for the new
            // collection. Items are then added through the property getter.
            objecttypes = new ObservableCollection<TransactionTypesTR>();
            IEnumerable<TransactionTypesBM> data = this.sapService.GetItems<TransactionTypesBM, TransactionTypesTR>(new DbParameters());
            foreach (TransactionTypesBM item in data)
            {
                ObjectTypes.Add(new TransactionTypesTR() { U_Name = ((BaseModel<TransactionTypesTR>)item).TDT.U_Name, U_Description = ((BaseModel<TransactionTypesTR>)item).TDT.U_Description, U_FormType = ((BaseModel<TransactionTypesTR>)item).TDT.U_FormType });
            }
        }
        private void GetRequestCodes()
        {
            // Both U_Name and U_Description hold the query's DocEntry as text. GetData matches a
            // trigger's U_RequestQueryCode against U_Description, so a query with DocEntry 7
            // becomes "7" and matches a trigger storing "7".
            requestcodes = new ObservableCollection<RequestsQ>();

            IEnumerable<RequestQueriesBM> data = this.sapService.GetItems<RequestQueriesBM, RequestQueriesTR>(new DbParameters());
            foreach (RequestQueriesBM item in data)
            {
                RequestCodes.Add(new RequestsQ() { U_Name = ((BaseModel<RequestQueriesTR>)item).TDT.DocEntry.ToString(), U_Description = ((BaseModel<RequestQueriesTR>)item).TDT.DocEntry.ToString() });
            }
        }

        private void GetAutoTriggers(string dbname)
        {
            // Connecting runs off the calling thread. A non-empty error from the service is turned
            // into an exception so that the continuation sees a faulted task.
            Task.Run(() =>
            {

                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ConnectingToSAP"), true);
                this.sapService.Connect(dbname);

                if (!string.IsNullOrEmpty(this.sapService.GetError()))
                    throw new CannotConnectToSAPException(this.sapService.GetError());
            }).ContinueWith((Task h) =>
            {
                // A faulted connect logs and shows every inner exception, and loading is skipped
                // entirely.
                if (h.Exception != null)
                {
                    foreach (Exception error in h.Exception.InnerExceptions)
                    {
                        PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(error, "Error while connecting to SAP"));
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(error.Message, false);
                    }
                }
                else
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("GettingData"), true);
                    try
                    {
                        // Order matters: GetData looks rows up in ObjectTypes and RequestCodes, so
                        // both lists must be filled before it runs.
                        GetTransactionTypes();
                        GetRequestCodes();
                        GetData();

                        // GetData only starts an asynchronous read, so saving becomes enabled
                        // before the rows arrive.
                        UpdateEnabled = true;
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(string.Empty, false);
                    }
                    catch (Exception error)
                    {
                        PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(error, "error while reading configuration"));
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ErrorGettingConfiguration"), false);
                    }
                }
            }
            );



        }

        private void GetData()
        {
            sapService.BeginGetItems<AutoTriggersBM, AutoTriggersTR>((r) =>
            {
                IEnumerable<AutoTriggersBM> data = sapService.EndGetItems<AutoTriggersBM, AutoTriggersTR>(r);
                ObservableCollection<AutoTriggersAltTR> alt = new ObservableCollection<AutoTriggersAltTR>();
                foreach (AutoTriggersBM item in data)
                {
                    // FirstOrDefault yields null when a trigger refers to a transaction type or
                    // request code that was not loaded, and that null is passed on to the fill
                    // method.
                    TransactionTypesTR objectType = ObjectTypes.Where(f => f.U_Name == item.TDT.U_TransactionType).FirstOrDefault();
                    RequestsQ requestCode = RequestCodes.Where(f => f.U_Description == item.TDT.U_RequestQueryCode).FirstOrDefault();
                    AutoTriggersAltTR itemalt = new AutoTriggersAltTR();
                    itemalt.FillTemplatesRulesAltTR(item.TDT, objectType, requestCode);
                    alt.Add(itemalt);
                }
                // The collection is rebuilt and the baseline captured in one posted callback, so
                // the baseline always matches the freshly loaded rows.
                synchronizationContext.Post(s =>
                {
                    AutoTriggers.Clear();
                    foreach (AutoTriggersAltTR item in alt)
                    {
                        AutoTriggers.Add(item);
                    }
                    DeepCopyMappers = ObservableCollectionHelpers.DeepCopyList(AutoTriggers.ToList());
                }, null);
            }, null);
        }

        /// <summary>
        /// Returning false makes the region create a new view model on each navigation instead of
        /// reusing this one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => false;
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            navigationJournal = navigationContext.NavigationService.Journal;
            // A missing DbName parameter becomes an empty string, which is still passed to
            // Connect.
            string dbname = navigationContext.Parameters["DbName"] == null ? string.Empty : navigationContext.Parameters["DbName"].ToString();
            GetAutoTriggers(dbname);
        }
    }
}
