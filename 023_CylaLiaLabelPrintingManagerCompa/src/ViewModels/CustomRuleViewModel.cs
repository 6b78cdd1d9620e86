/*
 * Backs a Prism navigation view for adding or editing one custom rule, which is a rule name and a
 * query tied to a parent document entry. OnNavigatedTo reads the rule fields, the transaction type
 * and the doc entries from navigation parameters, and it keeps the region's navigation journal.
 * ExecuteCommand copies the bound RuleName and Query into edit fields, passes them to
 * ReportDocumentRulesSaver, and publishes a localized InfoPanelEvent message for the result. A
 * DocEntry returned by a successful save is remembered, so later saves during the same visit
 * update that record instead of creating another. CancelCommand writes the edited values into the
 * journal's current entry parameters and then goes back.
 */
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Common;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Runtime;
using System.Windows.Input;
using NLog;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using System.Threading;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// NonShared creation, KeepAlive false and IsNavigationTarget returning false together give
    /// each navigation a fresh instance, so savedDocEntry and ruleEdited start at their defaults on
    /// every visit.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class CustomRuleViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        public InteractionRequest<Notification> NotificationRequest { get; private set; }
        private StateEnum state;
        private string ucontrolname;
        private TransactionType type;
        private const string TransactionTypeParam = "TransactionType";
        string reportCode;
        string ruleName;
        string query;        
        private TransactionType transactionType;
        private string ruleNameEdit = string.Empty;
        private string queryEdit = string.Empty;
        /// <summary>
        /// Set only after a save has been attempted with some input, and it decides whether
        /// CancelCommandExecute passes the edited values back.
        /// </summary>
        private bool ruleEdited;
        /// <summary>
        /// Incoming DocEntry of the rule being edited; it is 0 when the parameter is missing or not
        /// numeric, which marks an add.
        /// </summary>
        private int customRuleDocEntry;
        private int parentDocEntry;
        // DocEntry of a rule saved during the current navigation,
        // passed back to the previous view on cancel.
        private int savedDocEntry;
        private readonly DelegateCommand<RequestQueriesBM> executecommand;
        private readonly DelegateCommand cancelcommand;
        private string description = "";
        private RequestQueriesBM requestQueriesBM;
        readonly SynchronizationContext synchronizationContext;
        IRegionNavigationJournal navigationJournal;
        IRegionManager regionManager;
        private readonly ISAPService sapService;
        private IEventAggregator eventAggregator;

        [ImportingConstructor]
        public CustomRuleViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
        {            
            this.sapService = sapService;
            this.ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.NotificationRequest = new InteractionRequest<Notification>();
            // Falls back to a plain context when none is current, so the field is never null.
            this.synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.executecommand = new DelegateCommand<RequestQueriesBM>(this.ExecuteCommandExecute);
            this.cancelcommand = new DelegateCommand(this.CancelCommandExecute);
            this.state = StateEnum.New;
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
        }

        public TransactionType TransType
        {
            get
            {
                return this.transactionType;
            }

            private set
            {
                // KeyColumn is derived from transactionType, so its change is announced only when
                // SetProperty reports that TransType actually changed.
                if (SetProperty(ref this.transactionType, value)) OnPropertyChanged("KeyColumn");
            }
        }

        public StateEnum State
        {
            get
            {
                return state;
            }

            private set
            {
                SetProperty(ref state, value);
            }
        }

        public string UControlName
        {
            get
            {
                return ucontrolname;
            }

            private set
            {
                SetProperty(ref ucontrolname, value);
            }
        }

        public bool KeyColumn
        {
            get
            {
                return this.transactionType == TransactionType.Update;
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

        /// <summary>
        /// Unlike TransType, State and UControlName, these three setters raise no PropertyChanged.
        /// </summary>
        public string ReportCode
        {
            get { return reportCode; }
            set { reportCode = value; }
        }

        public string RuleName
        {
            get { return ruleName; }
            set { ruleName = value; }
        }

        public string Query
        {
            get { return query; }
            set { query = value; }
        }
        
        /// <summary>
        /// The command parameter is ignored, and the method reads the bound properties instead.
        /// </summary>
        void ExecuteCommandExecute(object ignore)
        {
            queryEdit = Query;
            ruleNameEdit = RuleName;
            // Saving stops only when both values are exactly empty; a null in either one, or text
            // in only one (RuleName "" with Query "SELECT 1"), still goes on to save.
            if (Query == "" && RuleName == "")
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("nodatatoupdated"));
                return;
            }
            ruleEdited = true;
            this.SaveCustomRule();
        }

        private void SaveCustomRule()
        {
            // A rule counts as new only if neither an incoming DocEntry nor one saved earlier in
            // this visit exists. For example, when adding with customRuleDocEntry 0, the first
            // save might return 57, and the second save then updates 57 instead of inserting
            // again.
            bool isNewRule = savedDocEntry <= 0 && customRuleDocEntry <= 0;
            int OriginalDocEntry      = customRuleDocEntry;
            int OriginalParentDocEntry = parentDocEntry;
            int OriginalSavedDocEntry  = savedDocEntry;
            // A DocEntry saved during this visit takes priority over the incoming one.
            int docEntryToUpdate = OriginalSavedDocEntry > 0 ? OriginalSavedDocEntry : OriginalDocEntry;

            CustomRuleSaveOutcome outcome = ReportDocumentRulesSaver.SaveCustomRule(
                sapService, isNewRule, OriginalParentDocEntry, docEntryToUpdate,
                ruleNameEdit ?? string.Empty, queryEdit ?? string.Empty);

            // Only Saved updates savedDocEntry, and any other result leaves it as it was; a result
            // outside the three named cases shows the "updated" message.
            switch (outcome.Result)
            {
                case RuleSaveResult.Saved:
                    this.savedDocEntry = outcome.DocEntry;
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datapublished"));
                    break;
                case RuleSaveResult.NotValidated:
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datanotvalidated"));
                    break;
                case RuleSaveResult.Failed:
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("couldnotupdate"));
                    break;
                default:
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("updated"));
                    break;
            }
        }

        /// <summary>
        /// Does nothing before OnNavigatedTo has stored a journal.
        /// </summary>
        void CancelCommandExecute()
        {
            if (this.navigationJournal == null)
                return;

            // The values are added to the journal's current entry before GoBack, and only when a
            // save was attempted. CustomRuleSavedDocEntry is included only when a save returned a
            // positive DocEntry.
            if (ruleEdited == true)
            {
                this.navigationJournal.CurrentEntry.Parameters.Add("RuleNameEdit", ruleNameEdit ?? string.Empty);
                this.navigationJournal.CurrentEntry.Parameters.Add("QueryEdit", queryEdit ?? string.Empty);
                this.navigationJournal.CurrentEntry.Parameters.Add(TransactionTypeParam, TransType);
                if (savedDocEntry > 0)
                {
                    this.navigationJournal.CurrentEntry.Parameters.Add("CustomRuleSavedDocEntry", savedDocEntry);
                }
            }

            navigationJournal.GoBack();
        }    

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Always allows leaving the view, without prompting, even when edits are unsaved.
            continuationCallback(true);
        }

        /// <summary>
        /// Works on the parameter's string form. For example, "15" or a boxed 15 gives 15, while
        /// null, "abc" or an out-of-range number gives 0.
        /// </summary>
        private static int ParseDocEntry(object parameter)
        {
            int result;
            return int.TryParse(parameter == null ? null : parameter.ToString(), out result) ? result : 0;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // These casts require string parameters. TransactionType must be present and must
            // match an enum name, ignoring case, or Enum.Parse throws.
            this.ReportCode = (string)navigationContext.Parameters["ReportCode"];
            this.RuleName = (string)navigationContext.Parameters["RuleName"];
            this.Query = (string)navigationContext.Parameters["Query"];
            this.TransType = (TransactionType)Enum.Parse(typeof(TransactionType), (string)navigationContext.Parameters[TransactionTypeParam], true);
            this.customRuleDocEntry = ParseDocEntry(navigationContext.Parameters["CustomRuleDocEntry"]);
            this.parentDocEntry = ParseDocEntry(navigationContext.Parameters["ParentDocEntry"]);
            // Any transaction type other than Update gets the add title.
            if(TransType == TransactionType.Update)
            {
                this.UControlName = "Edit Custom Rule";
            }
            else
            {
                this.UControlName = "Add Custom Rule";
            }
            
            // Kept so that CancelCommandExecute can add return parameters and go back.
            this.navigationJournal = navigationContext.NavigationService.Journal;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false means an existing instance is never reused for a navigation request.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            
        }
    }
}
