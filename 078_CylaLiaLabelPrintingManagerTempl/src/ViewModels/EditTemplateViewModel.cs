/*
 * Backs the add-or-edit template screen. OnNavigatedTo picks the mode from the TemplateId
 * navigation parameter: with it, the matching template is loaded for Update; without it, a blank
 * template is created for Add. ExecuteCommand validates the data and saves it asynchronously
 * through the database service. It posts the result back through the captured synchronization
 * context and queues saved templates in the shared templates service so the list screen can merge
 * them. State drives ConfirmNavigationRequest, which asks the user before leaving only while the
 * screen is Modified.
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
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Templates.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Templates.ViewModels
{
    /// <summary>
    /// A new instance is created per request, and KeepAlive false lets the region drop it after
    /// navigating away, so each visit starts fresh.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class EditTemplateViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        #region Fields

        /// <summary>
        /// Starts as Modified, so leaving a newly opened screen prompts until a save succeeds. It
        /// is Loading while a save runs and Saved after one succeeds.
        /// </summary>
        private StateEnum state;
        private string ucontrolname;
        /// <summary>
        /// Add or Update, chosen in OnNavigatedTo and passed both to validation and to the save
        /// operation.
        /// </summary>
        private TransactionType type;
        /// <summary>
        /// Navigation parameter key; TemplatesViewModel sends the template code under the same
        /// name.
        /// </summary>
        private const string TemplateId = "TemplateId";
        private readonly DelegateCommand<TemplateBM> executecommand;
        private readonly DelegateCommand cancelcommand;
        private TemplateBM templateBM;
        private readonly SynchronizationContext synchronizationContext;
        private readonly IDatabaseService templatesService;
        private readonly ITemplatesService localService;
        private IRegionNavigationJournal navigationJournal;
        private IEventAggregator eventAggregator;

        #endregion Fields

        #region Constructors

        [ImportingConstructor]
        public EditTemplateViewModel(IDatabaseService templatesService,
            IEventAggregator eventAggregator,
            ITemplatesService localService)
        {
            this.localService = localService;
            state = StateEnum.Modified;
            this.eventAggregator = eventAggregator;
            // Captured here so callbacks from the asynchronous database calls can post UI updates
            // back. With no current context, the default one posts to the thread pool.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            ConfirmationRequest = new InteractionRequest<Confirmation>();

            NotificationRequest = new InteractionRequest<Notification>();

            executecommand = new DelegateCommand<TemplateBM>(ExecuteCommandExecute);

            cancelcommand = new DelegateCommand(CancelCommandExecute);

            this.templatesService = templatesService;
        }

        #endregion Constructors

        #region Properties


        public StateEnum State
        {
            get { return state; }
            private set
            {
                SetProperty(ref state, value);
            }
        }

        public string UControlName
        {
            get { return ucontrolname; }
            private set { SetProperty(ref ucontrolname, value); }
        }

        /// <summary>
        /// True only in Update mode. Because it derives from type rather than from a notifying
        /// field, OnNavigatedTo raises its change notification by hand.
        /// </summary>
        public bool KeyColumn
        {
            get
            {
                return type == TransactionType.Update;
            }
        }

        public ICommand ExecuteCommand
        {
            get
            {
                return executecommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return cancelcommand;
            }
        }

        public TemplateBM TemplateBM
        {
            get { return templateBM; }
            set
            {
                SetProperty(ref templateBM, value);
            }
        }


        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        public InteractionRequest<Notification> NotificationRequest { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Saved and Loading let navigation proceed at once. Modified shows a confirmation and
        /// continues only if the user confirms.
        /// </summary>
        void IConfirmNavigationRequest.ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (State == StateEnum.Modified)
            {
                ConfirmationRequest.Raise(new Confirmation
                {
                    Content = ConfirmationMessages.UnsavedData,
                    Title = "Confirmation"
                },
                c => { continuationCallback(c.Confirmed); });
            }
            else
            {
                continuationCallback(true);
            }
        }


        private void ExecuteCommandExecute(object ignore)
        {
            // Invalid data stops here with a message and State unchanged, so no save is started.
            if (!TemplateBM.ValidateData(type))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datanotvalidated"));
                return;
            }

            State = StateEnum.Loading;

            // An empty or null description is replaced by a single space before saving.
            if (string.IsNullOrEmpty(TemplateBM.TDT.Description))
            {
                TemplateBM.TDT.Description = " ";
            }

            // The callback runs when the operation completes, and a null result from EndOperation
            // is handled as a failure.
            templatesService.BeginOperation<TemplateBM, TemplateTR>(type, TemplateBM, r =>
            {
                var res = templatesService.EndOperation<TemplateBM, TemplateTR>(r);

                if (res != null)
                {
                    // On success, bound properties are updated on the captured context. The
                    // returned template replaces the edited one, and State becomes Saved, so
                    // leaving no longer prompts. The item is also queued in the templates service
                    // for the list screen.
                    synchronizationContext.Post(s =>
                    {
                        TemplateBM = res;
                        State = StateEnum.Saved;
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datapublished"));
                        localService.AddAnItem(TemplateBM);
                        ClearIfNecessary();

                    }, null);
                }
                else
                {
                    // On failure, State returns to Modified, so leaving afterwards asks for
                    // confirmation.
                    synchronizationContext.Post(s => { State = StateEnum.Modified; }, null);
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("couldnotupdate"));
                }
            }, null);
        }

        private void CancelCommandExecute()
        {
            if (navigationJournal != null)
            {
                navigationJournal.GoBack();
            }
        }


        /// <summary>
        /// After a successful Add, the form is reset to a blank template for the next entry. In
        /// Update mode, the saved template stays shown.
        /// </summary>
        private void ClearIfNecessary()
        {
            if (type == TransactionType.Add)
            {
                TemplateBM = new TemplateBM(templatesService.PassDbService(), new TemplateTR());
            }
        }

        /// <summary>
        /// An existing instance is reused only if it has no template yet or its template code
        /// equals the TemplateId parameter. A request without the parameter gets a new instance
        /// once a template is loaded.
        /// </summary>
        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            if (TemplateBM == null)
            {
                return true;
            }

            var pn = navigationContext.Parameters[TemplateId];
            return pn != null && (string)pn == TemplateBM.TDT.TemplateCode;
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters[TemplateId];

            if (id != null)
            {
                // Loads the template whose TemplateCode equals the parameter value, formatted as a
                // string.
                TemplateBM = templatesService.GetItem<TemplateBM, TemplateTR>(new DbParameters(new BaseParameters
                {
                    Name = "TemplateCode",
                    ParameterType = typeof(string),
                    Value = $"{id}"
                }));

                TemplateBM.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                UControlName = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("edittemplate");
                type = TransactionType.Update;
            }
            else
            {
                // No TemplateId means Add mode with a blank template, which is how the list
                // screen's add command arrives.
                TemplateBM = new TemplateBM(templatesService.PassDbService(), new TemplateTR());
                UControlName = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("addtemplate");
                type = TransactionType.Add;
            }

            OnPropertyChanged("KeyColumn");

            // Kept so CancelCommand can go back; before any navigation it is null, and cancel does
            // nothing.
            navigationJournal = navigationContext.NavigationService.Journal;
        }

        #endregion Methods
    }
}
