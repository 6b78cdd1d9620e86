/*
 * Edits a company's label-printing settings: its list of transaction types and the flag for using
 * procedures. On navigation in, it connects to SAP on a background task. Once connected, it posts
 * the loading of the configuration row and the transaction types to the captured synchronization
 * context, and keeps a deep-copied baseline of the types. Rows added in the grid carry Code -1,
 * and removed stored rows have their DocEntry queued in deletelist. Update then adds new rows,
 * updates changed rows, deletes queued rows and saves the flag, and reloads everything only if no
 * stage failed. Progress and errors go out through InfoPanelEvent.
 */
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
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
    /// NonShared with KeepAlive = false gives each navigation a fresh instance, and the region
    /// drops the view once it is left, so no state survives between visits.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class SettingsViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        private const string EditQueryView = "EditQueryView";
        private const string TransactionTypeParam = "TransactionType";
        /// <summary>
        /// Set to AddNew at construction and to Edit when navigating to the query editor.
        /// </summary>
        private StateEnum State;

        private readonly DelegateCommand addtransactioncommand;
        private readonly DelegateCommand removetransactioncommand;
        private readonly DelegateCommand closecommand;
        private readonly DelegateCommand updatecommand;
        private readonly DelegateCommand editquerycommand;
        /// <summary>
        /// Used to run the data load on the thread that created the view model, so
        /// ObservableCollection and property changes reach the bindings from that thread.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;
        private IRegionNavigationJournal navigationJournal;
        private readonly IEventAggregator eventAggregator;
        private readonly ISAPService sapService;
        private readonly IRegionManager regionManager;

        private ObservableCollection<TransactionTypesTR> transactiontypes;
        /// <summary>
        /// Baseline of the transaction types as last loaded. Update compares rows against it by
        /// DocEntry to detect edits, and uses it to find the U_Name of deleted rows.
        /// </summary>
        private ObservableCollection<TransactionTypesTR> deepcopytt;
        /// <summary>
        /// First configuration row from the last load; Update writes the procedures flag back
        /// through it, so it must be loaded before Update runs.
        /// </summary>
        private SAPConfigurationBM sapconfiguration;

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }


        private bool updateenabled = false;
        private bool isproceduresenabled;
        private TransactionTypesTR selected;
        private string nametb;
        private string desctb;
        /// <summary>
        /// DocEntry values of stored rows removed from the grid. An entry leaves the list only
        /// after its delete succeeds, so a failed delete is tried again on the next Update.
        /// </summary>
        private List<int> deletelist = new List<int>();

        [ImportingConstructor]
        public SettingsViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
        {
            // Outside a UI thread there is no current context; a plain SynchronizationContext
            // posts to the thread pool instead.
            this.synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();

            this.eventAggregator = eventAggregator;
            State = StateEnum.AddNew;

            addtransactioncommand = new DelegateCommand(AddTransactionCommandExecute);
            removetransactioncommand = new DelegateCommand(RemoveTransactionCommandExecute);
            editquerycommand = new DelegateCommand(EditQueryCommandExecute);
            closecommand = new DelegateCommand(CloseCommandExecute);
            updatecommand = new DelegateCommand(UpdateCommandExecute);
            this.sapService = sapService;
            this.regionManager = regionManager;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            transactiontypes = new ObservableCollection<TransactionTypesTR>();
        }

        private void EditQueryCommandExecute()
        {
            // With no row selected, only a status message is shown and State stays unchanged.
            if (Selected == null)
            {
                eventAggregator
                    .GetEvent<Infrastructure.InfoPanelEvent>()
                    .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoItemSelected"), false);
            }
            else
            {
                State = StateEnum.Edit;
                var param = new NavigationParameters();
                // The selected row's U_Name is the only value passed, under the TransactionType
                // key; the string form of the parameters is appended to the view name to build the
                // URI.
                param.Add(TransactionTypeParam, selected.U_Name);
                regionManager.RequestNavigate("MainContentRegion", new Uri(EditQueryView + param, UriKind.Relative));
            }
        }

        public ObservableCollection<TransactionTypesTR> TransactionTypes
        {
            get { return transactiontypes; }
        }

        public bool EnableProceduresCommand
        {
            get { return isproceduresenabled; }
            set { this.SetProperty(ref isproceduresenabled, value); }
        }

        public bool UpdateEnabled
        {
            get { return updateenabled; }
            set { this.SetProperty(ref updateenabled, value); }
        }

        public TransactionTypesTR Selected
        {
            get { return selected; }
            set { this.SetProperty(ref selected, value); }
        }

        public string NameTB
        {
            get { return nametb; }
            set { this.SetProperty(ref nametb, value); }
        }

        public string DescTB
        {
            get { return desctb; }
            set { this.SetProperty(ref desctb, value); }
        }
        public ICommand AddTransactionCommand
        {
            get { return addtransactioncommand; }
        }
        public ICommand RemoveTransactionCommand
        {
            get { return removetransactioncommand; }
        }
        public ICommand UpdateCommand
        {
            get { return updatecommand; }
        }
        public ICommand CloseCommand
        {
            get { return closecommand; }
        }

        public ICommand EditQueryCommand
        {
            get { return editquerycommand; }
        }

        void IConfirmNavigationRequest.ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Leaving is always confirmed at once; pending grid edits are not checked or saved.
            continuationCallback(true);
        }

        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new view for each navigation instead of reusing
            // this one.
            return false;
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            navigationJournal = navigationContext.NavigationService.Journal;

            // A missing DbName parameter becomes an empty string, which is still passed to
            // Connect.
            var dbName = navigationContext.Parameters["DbName"] == null
                ? string.Empty
                : navigationContext.Parameters["DbName"].ToString();
            var mode = navigationContext.Parameters["View"];

            this.GetSettings(dbName);
        }

        private void GetSettings(string dbname)
        {
            // Connect runs off the UI thread. A non-empty error string from the service is thrown,
            // which faults the task, so the continuation sees it in h.Exception.
            Task.Run(() =>
            {
                this.eventAggregator
                    .GetEvent<Infrastructure.InfoPanelEvent>()
                    .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ConnectingToSAP"), true);
                this.sapService.Connect(dbname);
                if (!string.IsNullOrEmpty(sapService.GetError())) throw new CannotConnectToSAPException(sapService.GetError());
            }).ContinueWith((Task h) =>
            {
                if (h.Exception != null)
                {
                    // The fault arrives wrapped in an AggregateException; each inner exception is
                    // logged and shown on its own.
                    foreach (var ex in h.Exception.InnerExceptions)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorConnectingToSAP")));
                        this.eventAggregator
                            .GetEvent<Infrastructure.InfoPanelEvent>()
                            .Publish(ex.Message, false);
                    }
                }
                else
                {
                    this.eventAggregator
                    .GetEvent<Infrastructure.InfoPanelEvent>()
                    .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("GettingData"), true);
                    try
                    {
                        // Post only queues the delegate, so this try catches failures to queue it;
                        // errors from the load itself are caught by the inner try when the
                        // delegate runs later.
                        synchronizationContext.Post(delegate
                        {
                            try
                            {
                                // Configuration is read before the types; if it throws, the types
                                // are not loaded and UpdateEnabled stays false.
                                GetConfiguration();
                                GetTransactionTypes();
                                // Update becomes available only after both reads succeed, which
                                // keeps sapconfiguration and deepcopytt set before
                                // UpdateCommandExecute uses them.
                                UpdateEnabled = true;
                            }
                            catch (Exception ex)
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "error while reading configuration"));
                                this.eventAggregator
                                    .GetEvent<Infrastructure.InfoPanelEvent>()
                                    .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorGettingConfiguration"), false);
                            }
                        }, null);
                        // Published right after queuing the load, so the "GettingData" message may
                        // be cleared before the posted load has run.
                        this.eventAggregator
                        .GetEvent<Infrastructure.InfoPanelEvent>()
                        .Publish(string.Empty, false);
                    }
                    catch (Exception ex)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Getting printing rules"));
                        this.eventAggregator
                            .GetEvent<Infrastructure.InfoPanelEvent>()
                            .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorHasOccurred"), false);
                    }
                }
            });
        }

        private void GetTransactionTypes()
        {
            // The same collection instance is cleared and refilled, so bindings to
            // TransactionTypes stay attached.
            TransactionTypes.Clear();

            var result = sapService.GetItems<TransactionTypesBM, TransactionTypesTR>(new DbParameters());
            foreach (var item in result) TransactionTypes.Add(item.TDT);
            // The baseline is built from the same result rows, but as the copy returned by
            // DeepCopy, so grid edits to the bound items can be told apart from it at Update time.
            this.deepcopytt = ObservableCollectionHelpers.DeepCopy(result.Select(d => d.TDT).ToList());
        }
        private void GetConfiguration()
        {
            var result = this.sapService.GetItems<SAPConfigurationBM, SAPConfigurationTR>(new DbParameters());
            sapconfiguration = result.FirstOrDefault();
            // A stored U_UseProcedures of 1 turns the flag on; any other value turns it off.
            EnableProceduresCommand = result.FirstOrDefault().TDT.U_UseProcedures == 1 ? true : false;
        }
        private void CloseCommandExecute()
        {
            var param = new NavigationParameters();
            param.Add("View", "Settings View");
            // Returns to CompaniesView, passing View = "Settings View".
            regionManager.RequestNavigate("MainContentRegion", new Uri("CompaniesView" + param, UriKind.Relative));
        }
        /// <summary>
        /// True when at least one request-queries record exists for the transaction type in the
        /// connected database.
        /// </summary>
        private bool existRequestQueries(string transactionType)
        {
            var result =
                sapService.GetItems<RequestQueriesBM, RequestQueriesTR>(new DbParameters(sapService.DatabaseName,
                    new BaseParameters
                    {
                        Name = "U_TransactionType",
                        ParameterType = typeof(string),
                        Value = transactionType
                    }));
            return result.Count() > 0;
        }
        private void addNewRequestQueries(string transactionType)
        {
            // New request-queries record for the type with U_UsedInSAP "1" and empty add and
            // update queries.
            var tr = new RequestQueriesTR() {U_TransactionType= transactionType , U_UsedInSAP="1", U_AddQuery=string.Empty, U_UpdateQuery=string.Empty};
            var rqModel = new RequestQueriesBM(sapService.PassDbService(), tr);
            rqModel.Add();
            
        }
        private void removeRequestQueries(string transactionType)
        {
            var result =
                sapService.GetItems<RequestQueriesBM, RequestQueriesTR>(new DbParameters(sapService.DatabaseName,
                    new BaseParameters
                    {
                        Name = "U_TransactionType",
                        ParameterType = typeof(string),
                        Value = transactionType
                    }));
            // Only the first matching record is deleted, and only when its DocEntry shows it is
            // stored; with no match nothing happens.
            if (result.Count() > 0)
            {
                var rr = new RequestQueriesBM(sapService.PassDbService(),result.FirstOrDefault().TDT);
                if (rr.TDT.DocEntry > 0)
                {
                    // The database service deletes a stored record only (the Update state).
                    rr.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                    rr.Delete();
                }
            }
        }

        private void UpdateCommandExecute()
        {
            // Counts failed stages. The add/update loop shares one try, so an exception in one row
            // skips the rows after it and counts once.
            int fails = 0;

            try
            {
                foreach (var item in this.TransactionTypes)
                {
                    // Code -1 marks a row added in the grid and not yet stored.
                    if (item.Code == -1)
                    {
                        var result = new TransactionTypesBM(this.sapService.PassDbService(), item);
                        result.Add();
                        // Setting Code to 0 marks the row as stored, so a later Update in the same
                        // session does not add it again if the reload fails.
                        item.Code = 0;
                        // A request-queries record is created only if none exists yet for the
                        // name, so re-adding a type name does not duplicate it.
                        if (!existRequestQueries(item.U_Name))
                        {
                            addNewRequestQueries(item.U_Name);
                        }
                    }
                    else
                    {
                        var eresult = new TransactionTypesBM(this.sapService.PassDbService(), item);
                        // If the baseline has no row with this DocEntry, PrintingRulesEqual
                        // returns true and the row is not updated.
                        var pritingrule = deepcopytt.Where(c => c.DocEntry == item.DocEntry).FirstOrDefault();
                        if (!PrintingRulesEqual(eresult.TDT, pritingrule))
                        {
                            // Marks the row as read from the source before Update, as the delete
                            // path does for stored records.
                            eresult.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                            eresult.Update();
                        }
                    }
                }
            }
            catch
            {
                fails++;
            }

            // Iterates over a copy because successful deletes remove items from deletelist inside
            // the loop.
            List<int> tempdelete = new List<int>();
            deletelist.ForEach(d => tempdelete.Add(d));
            foreach (var item in tempdelete)
            {
                try
                    {
                        var result = new TransactionTypesBM(this.sapService.PassDbService(), new TransactionTypesTR() { DocEntry = item, ObjectState = TRStateEnumeration.ReaderFromSource });
                        // The name comes from the baseline, not the grid, because the row is no
                        // longer in TransactionTypes; with no baseline row the request queries are
                        // left in place.
                        var curr =deepcopytt.Where(c=>c.DocEntry==item).FirstOrDefault();
                        if (curr != null)
                        {
                            removeRequestQueries(curr.U_Name);
                        }
                        result.Delete();
                        // Removed only after Delete returns; a failed item stays queued and the
                        // loop goes on with the next one.
                        deletelist.Remove(item);
                    }
                    catch
                    {
                        fails++;
                    }
            }

            try
            {
                this.sapconfiguration.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                // The checkbox value is written back as 1 or 0, the same encoding GetConfiguration
                // reads.
                this.sapconfiguration.TDT.U_UseProcedures = EnableProceduresCommand ? 1 : 0;
                sapService.BeginRawOperation<SAPConfigurationBM, SAPConfigurationTR>(Core.BModel.TransactionType.Update, this.sapconfiguration);
            }
            catch
            {
                // Counted here as well, so the summary check below also sees this failure.
                fails++;
                this.eventAggregator
                    .GetEvent<Infrastructure.InfoPanelEvent>()
                    .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorUpdatingSettings"), false);
            }

            // After any failure the grid is not reloaded, so it keeps its current rows, including
            // new rows whose Code is already set to 0.
            if (fails > 0)
            {
                this.eventAggregator
                    .GetEvent<Infrastructure.InfoPanelEvent>()
                    .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorUpdatingSettings"), false);
            }
            else
            {
                try
                {
                    // Reloading also rebuilds the baseline, so the next Update compares against
                    // the values just saved.
                    this.GetTransactionTypes();
                    this.GetConfiguration();
                    this.eventAggregator
                        .GetEvent<Infrastructure.InfoPanelEvent>()
                        .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("SettingsUpdated"), false);
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "error while reading configuration"));
                    this.eventAggregator
                        .GetEvent<Infrastructure.InfoPanelEvent>()
                        .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorUpdatingConfiguration"), false);
                }
            }
        }
        private bool PrintingRulesEqual(TransactionTypesTR r1, TransactionTypesTR r2)
        {
            // A missing baseline is treated as unchanged. DocEntry, U_Name, U_Description and
            // U_FormType are compared, so a change to any stored field triggers an update.
            if (r2 == null) return true;
            return r1.DocEntry == r2.DocEntry
            && r1.U_Name == r2.U_Name
            && r1.U_Description == r2.U_Description
            && r1.U_FormType == r2.U_FormType;
        }
        private void AddTransactionCommandExecute()
        {
            // The Code -1 row is added with empty name and description; the NameTB and DescTB text
            // boxes are cleared for the new entry.
            TransactionTypes.Add(new TransactionTypesTR() { Code = -1, U_Name = string.Empty, U_Description = string.Empty });
            NameTB = string.Empty;
            DescTB = string.Empty;
        }

        private void RemoveTransactionCommandExecute()
        {
            if (Selected == null) return;
            // Matches by U_Name, not by reference. With duplicate names, such as two new rows both
            // still empty, the first match is removed, which may not be the selected row.
            var temp = TransactionTypes.Where(c => c.U_Name == Selected.U_Name).FirstOrDefault();
            if (temp != null)
            {
                // Only stored rows are queued for deletion; an unsaved Code -1 row is simply
                // dropped from the grid.
                if (temp.Code != -1) deletelist.Add(temp.DocEntry);
                TransactionTypes.Remove(temp);
            }
        }
    }
}
