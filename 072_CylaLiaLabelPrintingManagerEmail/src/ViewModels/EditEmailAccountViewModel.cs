/*
 * Drives the screen that adds or edits one email account. OnNavigatedTo either loads the account
 * whose id arrives as a navigation parameter (update mode) or builds a blank one (add mode), and
 * it sets the transaction type and the title. ExecuteCommand validates the account and encrypts a
 * changed password. It then sends the account to the database service asynchronously and posts the
 * result back to the captured UI context, which shows status and adds the account to the local
 * list. Cancel goes back through the navigation journal captured in OnNavigatedTo.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Manager.EmailAccounts.Models;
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

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class EditEmailAccountViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Starts as NotModified, becomes CommandExecuting while a save runs and CommandExecuted
        /// once the service answers.
        /// </summary>
        private StateEnum state;
        private string ucontrolname;
        private TransactionType type;
        /// <summary>
        /// Key of the navigation parameter that carries the id of the account to edit; when it is
        /// absent, the screen works in add mode.
        /// </summary>
        private const string PrinterTypeId = "EmailAccountId";
        private readonly DelegateCommand<EmailAccountBM> executecommand;
        private readonly DelegateCommand cancelcommand;
        private EmailAccountBM emailAccountBM;
        private readonly SynchronizationContext synchronizationContext;
        private readonly IEmailAccountsService localService;
        private readonly IDatabaseService emailAccountService;
        private IRegionNavigationJournal navigationJournal;
        private IRegionManager regionManager;
        private IEventAggregator eventAggregator;      

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        public InteractionRequest<Notification> NotificationRequest { get; private set; }

        [ImportingConstructor]
        public EditEmailAccountViewModel(IDatabaseService emailAccountService, IRegionManager regionManager, IEventAggregator eventAggregator, IEmailAccountsService localService)
        {
            this.localService = localService; 
            this.ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.NotificationRequest = new InteractionRequest<Notification>();
            // Captured on the constructing thread so the save callback, which may run elsewhere,
            // can post UI updates back; the plain SynchronizationContext fallback posts to the
            // thread pool instead.
            this.synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.executecommand = new DelegateCommand<EmailAccountBM>(new Action<EmailAccountBM>(this.ExecuteCommandExecute));
            this.cancelcommand = new DelegateCommand(new Action(this.CancelCommandExecute));
            this.state = StateEnum.NotModified;
            this.emailAccountService = emailAccountService;
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;

        }

        public StateEnum State
        {
            get => this.state;
            private set => this.SetProperty<StateEnum>(ref this.state, value, nameof(State));
        }

        public string UControlName
        {
            get => this.ucontrolname;
            private set => this.SetProperty<string>(ref this.ucontrolname, value, nameof(UControlName));
        }

        /// <summary>
        /// True only after OnNavigatedTo has loaded an existing account.
        /// </summary>
        public bool KeyColumn => this.type == TransactionType.Update;

        public ICommand ExecuteCommand => (ICommand)this.executecommand;

        public ICommand CancelCommand => (ICommand)this.cancelcommand;

        public EmailAccountBM EmailAccountBM
        {
            get => this.emailAccountBM;
            set => this.SetProperty<EmailAccountBM>(ref this.emailAccountBM, value, nameof(EmailAccountBM));
        }

        /// <summary>
        /// Marker meaning "password not changed". ExecuteCommandExecute encrypts and stores
        /// Password only when it differs from this value. New records also start with this marker
        /// as their stored password.
        /// </summary>
        private string password = "!#zcthO";
        public string Password { get => this.password; set => this.password = value; }

        void IConfirmNavigationRequest.ConfirmNavigationRequest(
          NavigationContext navigationContext,
          Action<bool> continuationCallback)
        {
            // Asks the user only while State is NotModified and continues navigation with their
            // answer; in any other state, navigation proceeds at once.
            if (this.State == StateEnum.NotModified)
            {
               
                this.ConfirmationRequest.Raise(new Confirmation()
                {
                    Content = (object)ConfirmationMessages.UnsavedData,
                    Title = "Confirmation"
                }, (Action<Confirmation>)(c => continuationCallback(c.Confirmed)));
            }
            else
                continuationCallback(true);
        }

        private void ExecuteCommandExecute(object ignore)
        {
            // An invalid record only publishes a message, and nothing is sent to the service.
            if (!(bool)this.EmailAccountBM.ValidateData(this.type))
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datanotvalidated"), false);
            }
            else
            {              
                // An untouched password box leaves the record's password as loaded, so an existing
                // encrypted password is not encrypted again.
                if (this.Password != "!#zcthO")
                    this.emailAccountBM.TDT.Password = CryptorEngine.Encrypt(this.Password, true);

                this.State = StateEnum.CommandExecuting;
                // APM-style call: the callback receives the IAsyncResult, and EndOperation returns
                // the saved account or null, which is reported as a failed update.
                this.emailAccountService.BeginOperation<EmailAccountBM, EmailAccountTR>(this.type, this.EmailAccountBM, (AsyncCallback)(r =>
                {
                    EmailAccountBM bm = (EmailAccountBM)this.emailAccountService.EndOperation<EmailAccountBM, EmailAccountTR>(r);
                    // Set on the callback thread, before any marshalling, for both success and
                    // failure.
                    this.State = StateEnum.CommandExecuted;
                    if (bm != null)
                    {
                        // UI-bound updates are posted to the captured context; the failure message
                        // below is published directly from the callback thread.
                        this.synchronizationContext.Post((SendOrPostCallback)(s =>
                        {
                            this.EmailAccountBM = bm;
                            this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datapublished"), false);
                            // The saved instance is handed to the local service before
                            // ClearIfNecessary can replace the form's account.
                            this.localService.AddAnItem(this.EmailAccountBM);
                            this.ClearIfNecessary();
                        }), (object)null);
                    }
                    else
                    {
                        this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("couldnotupdate"), false);
                    }
                }), (object)null);
            }
        }

        private void CancelCommandExecute()
        {
            // Does nothing until OnNavigatedTo has captured a journal.
            if (this.navigationJournal == null)
                return;
            this.navigationJournal.GoBack();
        }

        private void ClearIfNecessary()
        {
            // Only add mode resets the form so another account can be entered; an update keeps the
            // saved account on screen.
            if (this.type != TransactionType.Add)
                return;
            this.EmailAccountBM = new EmailAccountBM(this.emailAccountService.PassDbService(), new Core.Database.Models.EmailAccountTR());
        }

        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            // A fresh instance with no account accepts any request. Otherwise it is reused only
            // when the requested id equals the loaded Id, so an add request (no id) never reuses
            // an existing view model.
            if (this.EmailAccountBM == null)
                return true;
            object obj = navigationContext.Parameters[EditEmailAccountViewModel.PrinterTypeId];
            return obj != null && object.Equals(obj,(object)this.EmailAccountBM.TDT.Id);
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            object obj = navigationContext.Parameters[EditEmailAccountViewModel.PrinterTypeId];
            if (obj != null)
            {
                // Looks the account up by a single string parameter named Id, taking its value
                // from the navigation parameter.
                this.EmailAccountBM = (EmailAccountBM)this.emailAccountService.GetItem<EmailAccountBM, EmailAccountTR>((IParameterList)new DbParameters(new BaseParameters[]
                {
                    new BaseParameters()
                    {
                        Name = "Id",
                        ParameterType = typeof(string),
                        Value = obj
                    }
                }));
        
                this.emailAccountBM.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;            
                this.UControlName = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("EditEmailAccount");
                this.type = TransactionType.Update;
            }
            else
            {
                // New accounts start enabled, with SSL off and the unchanged-password marker, in the profile's
                // service database (EmailAccountBM.ValidateData requires it).
                this.EmailAccountBM = new EmailAccountBM(this.emailAccountService.PassDbService(), new Core.Database.Models.EmailAccountTR() { Enable="Y", EnableSsl="N", Password = "!#zcthO", DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.DA.DBName });
                this.UControlName = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("AddNewEmailAccount");
                this.type = TransactionType.Add;
            }
            // Kept for CancelCommandExecute's GoBack.
            this.navigationJournal = navigationContext.NavigationService.Journal;
        }
    }
}
