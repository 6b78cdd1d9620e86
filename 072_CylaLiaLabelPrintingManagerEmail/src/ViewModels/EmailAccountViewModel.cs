/*
 * Backs the email accounts screen. On each navigation it loads accounts asynchronously, wraps them
 * as editable rows and keeps a snapshot of them. Deleting only removes the row and queues its Id
 * in deleteList. UpdateCommand then inserts rows whose Code is -1, updates rows that differ from
 * the snapshot, and deletes the queued Ids. OnNavigatedTo must run before the delete or update
 * commands, because it creates deleteList and the collection view that they use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows.Data;
using System.Windows.Input;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.EmailAccounts.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Infrastructure.Helpers;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.ViewModels
{
    [Export]
    public class EmailAccountViewModel : BindableBase, INavigationAware
    {
        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        /// <summary>
        /// These hold the region view names and the navigation parameter key. Their values name the
        /// email account list view, the edit view and the EmailAccountId parameter.
        /// </summary>
        private const string PrinterTypesView = "EmailAccountsView", EditView = "EditEmailAccountView", PrinterTypeId = "EmailAccountId";
        private const string MainContentRegion = "MainContentRegion";
        private readonly IRegionManager regionManager;
        private readonly SynchronizationContext synchronizationContext;
        /// <summary>
        /// This instance is created once and is only cleared and refilled, so the collection view
        /// and bindings built on it stay attached.
        /// </summary>
        private readonly ObservableCollection<EmailAccountAltTR> emailAccountsTR;
        private readonly IDatabaseService emailAccountsService;
        private readonly IEmailAccountsService localService;
        EmailAccountAltTR selected;
        private readonly DelegateCommand<object> viewcommand;
        private readonly DelegateCommand<EmailAccountAltTR> addcommand, editcommand, deletecommand, updateDriverPropertiesCommand;
        private readonly DelegateCommand refreshcommand;
        private readonly DelegateCommand updatecommand;
        private bool IsRefreshing;
        ListCollectionView emailAccountsLCV;

        /// <summary>
        /// Holds the Ids of removed rows that still await deletion in the database. It is created
        /// in OnNavigatedTo, so it is null until the first navigation to this view.
        /// </summary>
        List<long> deleteList;
        /// <summary>
        /// Snapshot of the rows as they were last loaded or saved. UpdateCommandExecute compares
        /// against it to skip rows that have not changed.
        /// </summary>
        List<EmailAccountAltTR> DeepCopyEmailAccountsTR;
        private readonly IEventAggregator eventAggregator;

        [ImportingConstructor]
        public EmailAccountViewModel(IDatabaseService emailAccountsService,
            IRegionManager regionManager, IEventAggregator eventAggregator
            , IEmailAccountsService localService)
        {
            this.localService = localService;
            this.emailAccountsService = emailAccountsService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.eventAggregator = eventAggregator;
            // Captured on the constructing thread so GetData can post collection changes back to
            // it. Without a current context, the base SynchronizationContext runs posted work on
            // the thread pool.
            this.synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.viewcommand = new DelegateCommand<object>(ViewCommandExecute);
            this.addcommand = new DelegateCommand<EmailAccountAltTR>(AddCommandExecute);
            this.editcommand = new DelegateCommand<EmailAccountAltTR>(EditCommandExecute);
            this.deletecommand = new DelegateCommand<EmailAccountAltTR>(DeleteCommandExecute);
            this.emailAccountsTR = new ObservableCollection<EmailAccountAltTR>();
            this.refreshcommand = new DelegateCommand(RefreshCommandExecute);
            this.updatecommand = new DelegateCommand(UpdateCommandExecute);

            this.regionManager = regionManager;
        }

        public ListCollectionView EmailAccountsLCV
        {
            get => this.emailAccountsLCV;
            set => this.SetProperty<ListCollectionView>(ref this.emailAccountsLCV, value, "EmailAccountsLCV");
        }

        public EmailAccountAltTR Selected
        {
            get => this.selected;
            set => this.SetProperty<EmailAccountAltTR>(ref this.selected, value, "Selected");
        }

        public ObservableCollection<EmailAccountAltTR> EmailAccountsTR
        {
            get => this.emailAccountsTR;
        }

        public ICommand ViewCommand
        {
            get => this.viewcommand;
        }

        public ICommand AddCommand
        {
            get => this.addcommand;
        }

        public ICommand EditCommand
        {
            get => this.editcommand;
        }

        public ICommand DeleteCommand
        {
            get => this.deletecommand;
        }

        public ICommand RefreshCommand
        {
            get => this.refreshcommand;
        }

        public ICommand UpdateCommand
        {
            get => this.updatecommand;
        }

        public ICommand UpdateDriverPropertiesCommand
        {
            get => this.updateDriverPropertiesCommand;
        }

        private void InitializeLCV()
        {
            // This assigns the field rather than the property, so no change notification is raised
            // for EmailAccountsLCV.
            this.emailAccountsLCV = new ListCollectionView(this.EmailAccountsTR);
        }

        private void ViewCommandExecute(object ignored)
        {
            this.regionManager.RequestNavigate(MainContentRegion, new Uri(PrinterTypesView, UriKind.Relative));
        }

        private void AddCommandExecute(EmailAccountAltTR TDT)
        {
            // The argument is ignored and no Id is passed, so the edit view opens without an
            // existing account.
            this.regionManager.RequestNavigate(MainContentRegion, new Uri(EditView, UriKind.Relative));
        }

        private void EditCommandExecute(EmailAccountAltTR TDT)
        {
            if (TDT != null)
            {
                var navigationParameters = new NavigationParameters();
                navigationParameters.Add(PrinterTypeId, TDT.Id);
                // Adding NavigationParameters to the view name builds a query string, so Id 5
                // gives "EditEmailAccountView?EmailAccountId=5".
                this.regionManager.RequestNavigate(MainContentRegion, new Uri(EditView + navigationParameters, UriKind.Relative));
            }
        }

        /// <summary>
        /// Deletion waits for the user's answer. A cancel reaches DeleteFromDatabase with false and
        /// changes nothing.
        /// </summary>
        private void DeleteCommandExecute(EmailAccountAltTR TDT)
        {
            // The confirmation callback works on the command argument, falling back to Selected
            // when no argument is passed.
            ConfirmationRequest.Raise(new Confirmation
            {
                Content = "DeleteData",
                Title = "Confirmation",
            },
          c => DeleteFromDatabase(c.Confirmed, TDT));
        }

        private void UpdateDriverPropertiesCommandExecute(PrinterTypeTR TDT)
        {

        }

        /// <summary>
        /// Removes the row from the screen only. The database delete happens later in
        /// UpdateCommandExecute through deleteList.
        /// </summary>
        private void DeleteFromDatabase(bool yes, EmailAccountAltTR tr)
        {
            if (yes)
            {
                tr = tr ?? Selected;
                if (tr == null)
                {
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NothingSelected"), false);
                    return;
                }

                // Ends a pending grid edit on the view before the source collection changes
                // underneath it.
                if (this.EmailAccountsLCV.IsEditingItem)
                {
                    this.EmailAccountsLCV.CommitEdit();
                }

                // A row with Code -1 was added but never saved, so it has nothing to delete in the
                // database. Every other row queues its Id.
                if (tr.Code != -1)
                {
                    this.deleteList.Add(tr.Id);
                }

                this.emailAccountsTR.Remove(tr);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for every navigation to the view, so
            // OnNavigatedTo reloads the data each time.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // GetData only starts the load. deleteList and the view are set up right after it
            // returns, possibly before the data arrives. Because the view wraps the same
            // collection, the later refill still shows in it.
            this.GetData();
            this.deleteList = new List<long>();
            localService.Clean();
            this.InitializeLCV();
        }
        
        void GetData()
        {
            // The rows are built inside the completion callback. Only the changes to the bound
            // collection are posted through synchronizationContext, since the bound view expects
            // collection changes on the thread that owns it.
            this.emailAccountsService.BeginGetItems<EmailAccountBM, EmailAccountTR>(result =>
            {

                var baseModels = emailAccountsService.EndGetItems<EmailAccountBM, EmailAccountTR>(result);

                var alt = new ObservableCollection<EmailAccountAltTR>();
                foreach (var bm in baseModels)
                {
                    var altTR = new EmailAccountAltTR();
                    // Copies each loaded EmailAccountTR into the editable row type that the grid
                    // binds to.
                    altTR.FillEmailAccountAltTR(bm.TDT);
                    alt.Add(altTR);
                }

                synchronizationContext.Post(s =>
                {
                    this.EmailAccountsTR.Clear();
                    foreach (var a in alt)
                    {
                        this.EmailAccountsTR.Add(a);
                    }

                    // The snapshot is taken inside the posted work, after the refill, so it
                    // matches what is on screen. It must not share row objects with
                    // EmailAccountsTR, or edits would change both sides and no row would ever look
                    // changed.
                    DeepCopyEmailAccountsTR = this.EmailAccountsTR.Select(c => c).ToList().DeepCopyList();
                }, null);
                // This is published from the callback without waiting for the posted refill to
                // run.
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(string.Empty, false);
            }, null);

        }


        /// <summary>
        /// Returns false when r2 is null, so an item with no snapshot entry counts as changed and
        /// is written.
        /// </summary>
        bool EmailAccountsEqual(EmailAccountTR r1, EmailAccountTR r2)
        {
            if (r2 == null)
            {
                return false;
            }
            // Every stored field is compared, Password included, and a difference in any one of
            // them makes the row count as changed.
            return r1.Id == r2.Id && r1.Name == r2.Name && r1.Email == r2.Email && r1.Server == r2.Server
                && r1.ServerPort == r2.ServerPort && r1.EnableSsl == r2.EnableSsl && r1.Enable == r2.Enable && r1.Login == r2.Login
                && r1.Password == r2.Password;
        }

        private void UpdateCommandExecute()
        {
            var errors = 0;

            // The update stops early only when there are no rows and no queued deletions.
            // Otherwise every row is visited, even when none has changed.
            if (this.emailAccountsLCV.Count == 0 && deleteList.Count == 0)
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("NoItemsToUpdate"), false);
                return;
            }

            foreach (var item in EmailAccountsTR)
            {
                try
                {
                    // After Add the row's Code is set to 0. A second update then does not insert
                    // it again, and deleting it later queues its Id.
                    if (item.Code == -1)
                    {
                        var emailAccountBM = new EmailAccountBM(this.emailAccountsService.PassDbService(), item.GetRealEmailAccountTRModel());
                        emailAccountBM.Add();
                        item.Code = 0;

                    }
                    else
                    {
                        // A plain EmailAccountTR, as for an added row: the table's columns are read from the row's own type.
                        var emailAccountBM = new EmailAccountBM(this.emailAccountsService.PassDbService(), item.GetRealEmailAccountTRModel());
                        // Matches on Id against the snapshot from the last load or save; rows added
                        // since then have no match.
                        var proonent = DeepCopyEmailAccountsTR.Where(c => c.Id == item.Id).FirstOrDefault();

                        // For example, if only Password was edited, the comparison returns false
                        // and the row is updated, while an identical row is skipped.
                        if (!EmailAccountsEqual(emailAccountBM.TDT, proonent))
                        {

                            emailAccountBM.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                            emailAccountBM.Update();
                        }

                    }

                }
                catch (Exception exc)
                {
                    // A failed row is counted and logged, and the loop carries on with the
                    // remaining rows.
                    errors++;
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(exc, "UpdateCommandExecute"));
                }
            }


            // The snapshot is refreshed only when every insert and update succeeded. After any
            // failure the old snapshot stays, so rows saved in this run still compare as changed
            // and are written again on the next update.
            if (errors == 0)
            {
                DeepCopyEmailAccountsTR = this.EmailAccountsTR.Select(c => c).ToList().DeepCopyList();
            }

            // The loop runs over a copy because deleteList.Remove is called inside it, and
            // changing a List while enumerating it throws.
            var removelist = new List<long>();
            foreach (var i in deleteList)
            {
                removelist.Add(i);
            }

            foreach (var i in removelist)
            {
                try
                {
                    IDbService svc = emailAccountsService.PassDbService();
                    // Builds a record that carries only the Id to delete.
                    EmailAccountBM EmailAccountsBM = new EmailAccountBM(svc, new EmailAccountTR { Id = i, ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource });
                    EmailAccountsBM.Delete();
                    // An Id leaves the queue only after its delete succeeds, so a failed delete is
                    // tried again on the next update until OnNavigatedTo replaces the list.
                    deleteList.Remove(i);
                }
                catch
                {
                    // Failures here are counted without logging, and the Id stays queued.
                    errors++;
                }
            }
        }

        private void RefreshCommandExecute()
        {
            // Reloads the rows and the snapshot from the database. deleteList is left as it is, so
            // queued deletions remain pending.
            this.GetData();
        }
    }
}
