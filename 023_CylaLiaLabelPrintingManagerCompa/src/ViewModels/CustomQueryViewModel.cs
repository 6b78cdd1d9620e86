/*
 * Edits one custom query text for a report document rule and returns the edit to the screen that
 * opened it. OnNavigatedTo takes four navigation parameters: the query, a tag naming which query
 * field it is, a title and the rule's DocEntry. ExecuteCommand saves the text through
 * ReportDocumentRulesSaver.SaveQuery using that tag and entry, then reports the outcome on the
 * info panel. CancelCommand goes back through the region's navigation journal, carrying the edited
 * text only when ExecuteCommand has run at least once before it.
 */
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Common;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using System.Windows.Controls;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// NonShared gives each import its own instance, and KeepAlive = false lets the region drop the
    /// view once it is navigated away from.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class CustomQueryViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        private StateEnum state;
        private string ucontrolname;
        private TransactionType type;
        private IRegionManager regionManager;
        private string customQuery;
        /// <summary>
        /// Set by the first save attempt and never cleared; Cancel checks it to decide whether to
        /// hand customQueryEdit back.
        /// </summary>
        private bool queryEdited = false;
        private string tag;
        /// <summary>
        /// DocEntry of the rule being edited, 0 when the navigation parameter is missing or not a
        /// number; passed to SaveQuery together with tag.
        /// </summary>
        private int ruleDocEntry;
        private readonly DelegateCommand<RequestQueriesBM> executecommand;
        private readonly DelegateCommand cancelcommand;
        private RequestQueriesBM requestQueriesBM;
        private readonly SynchronizationContext synchronizationContext;
        private IRegionNavigationJournal navigationJournal;

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        public InteractionRequest<Notification> NotificationRequest { get; private set; }
        private string customQueryEdit = string.Empty;
        private string description = "";
        private readonly ISAPService sapService;
        private IEventAggregator eventAggregator;

        [ImportingConstructor]
        public CustomQueryViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
        {
            this.sapService = sapService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            NotificationRequest = new InteractionRequest<Notification>();
            // Falls back to a plain SynchronizationContext when the constructing thread has none
            // current.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            executecommand = new DelegateCommand<RequestQueriesBM>(ExecuteCommandExecute);
            cancelcommand = new DelegateCommand(CancelCommandExecute);
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
        }

        public string UControlName
        {
            get { return ucontrolname; }
            private set { SetProperty(ref ucontrolname, value); }
        }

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

        public string CustomQuery
        {
            get { return customQuery; }
            set
            {
                SetProperty(ref customQuery, value);
            }
        }
        /// <summary>
        /// The text is copied and the edit flagged before saving, so Cancel returns the typed query
        /// whether the save succeeds or not. The command parameter is ignored, and a null query is
        /// sent as an empty string. Each save result maps to one localized info-panel message;
        /// RuleNotCreatedYet and any unlisted result both show the "updated" message.
        /// </summary>
        private void ExecuteCommandExecute(object ignore)
        {
            customQueryEdit = CustomQuery;
            queryEdited = true;
            switch (ReportDocumentRulesSaver.SaveQuery(sapService, ruleDocEntry, tag, customQueryEdit ?? string.Empty))
            {
                case RuleSaveResult.Saved:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datapublished"), false);
                    break;
                case RuleSaveResult.NotValidated:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datanotvalidated"), false);
                    break;
                case RuleSaveResult.Failed:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("couldnotupdate"), false);
                    break;
                case RuleSaveResult.RuleNotCreatedYet:
                default:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("updated"), false);
                    break;
            }
        }
        /// <summary>
        /// The edited query is added to the journal's current entry under CustomQueryEdit before
        /// GoBack, so the previous view can read it when shown again. With no edit the key is not
        /// added, and the caller keeps its own value. Before OnNavigatedTo has stored a journal,
        /// nothing happens.
        /// </summary>
        private void CancelCommandExecute()
        {
            if (navigationJournal != null)
            {
                if (queryEdited)
                {
                    navigationJournal.CurrentEntry.Parameters.Add("CustomQueryEdit", customQueryEdit ?? string.Empty);
                }
                navigationJournal.GoBack();
            }
        }

        /// <summary>
        /// Always allows leaving, so unsaved text is dropped without a prompt.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// The local ucontrolname hides the field of the same name. RuleDocEntry is parsed from its
        /// string form: "42" gives 42, while a missing or non-numeric value gives 0. A missing
        /// title falls back to "Custom Query".
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            CustomQuery = (string)navigationContext.Parameters["CustomQuery"];
            string ucontrolname = (string)navigationContext.Parameters["UControlName"];
            tag = (string)navigationContext.Parameters["Tag"];
            navigationJournal = navigationContext.NavigationService.Journal;
            ruleDocEntry = int.TryParse(navigationContext.Parameters["RuleDocEntry"]?.ToString(), out int ruleDocEntryResult) ? ruleDocEntryResult : 0;
            if (ucontrolname != null)
            {
                UControlName = ucontrolname;
            }
            else
            {
                UControlName = "Custom Query";
            }
        }

        /// <summary>
        /// Returning false means the region does not reuse an existing view for this navigation.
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
