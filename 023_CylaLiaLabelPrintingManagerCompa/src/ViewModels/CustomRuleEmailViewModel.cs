/*
 * Shows a report document rule as an editable copy, opens the shared query editor for its To, CC
 * and Subject queries, and saves the copy. On first arrival it takes a ReportDocumentRulesTR from
 * the ReportDocumentRulesAlt parameter and loads email accounts into EmailAccounts and
 * StaticData.EmailAccounts. It then fills a new ReportDocumentRulesAltTR with the matching
 * account. The three query commands navigate to CustomQueryView with a tag; on return, that tag
 * and the editor's CustomQueryEdit decide which query field of the copy is overwritten. Saving
 * keeps a clone, which Cancel hands back to the previous view under ReportDocumentRulesAltUpdate.
 */
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Common;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;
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
using System.Windows;
using System.Windows.Input;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Requests.Models;
using CylaLia.LabelPrinting.Manager.Services;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// KeepAlive = false lets the region drop the view once it is navigated away from.
    /// </summary>
    [Export]
    [RegionMemberLifetime(KeepAlive = false)]
    public class CustomRuleEmailViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        private StateEnum state;
        private string ucontrolname;
        private TransactionType type;
        private const string TransactionTypeParam = "TransactionType";
        /// <summary>
        /// Navigation keys: ReportDocumentRulesAlt carries the incoming rule, and
        /// ReportDocumentRulesAltUpdate carries the saved clone back on Cancel.
        /// </summary>
        private const string ReportDocumentRulesAlt = "ReportDocumentRulesAlt";
        private const string ReportDocumentRulesAltUpdate = "ReportDocumentRulesAltUpdate";
        private const string CustomQueryView = "CustomQueryView";
        /// <summary>
        /// Tags sent to CustomQueryView and read back on return; OnNavigatedTo compares against
        /// them to choose which query field receives the edit.
        /// </summary>
        private const string CustomRuleTo = "CustomRuleTo";
        private const string CustomRuleTCCC = "CustomRuleTCCC";
        private const string CustomRuleSubject = "CustomRuleSubject";
        private string customQuery;
        private readonly DelegateCommand<RequestQueriesBM> executecommand;
        private readonly DelegateCommand cancelcommand;
        private readonly DelegateCommand customruletocommand;
        private readonly DelegateCommand customruletcccommand;
        private readonly DelegateCommand customrulesubjectcommand;
        private RequestQueriesBM requestQueriesBM;
        private ReportDocumentRulesAltTR reportDocumentTR;
        private readonly SynchronizationContext synchronizationContext;
        private IRegionNavigationJournal navigationJournal;
        private IRegionManager regionManager;
        private readonly ISAPService sapService;
        /// <summary>
        /// Source of the email accounts that GetEmailAccounts lists.
        /// </summary>
        private readonly IDatabaseService emailAccountsService;
        private ObservableCollection<SAPGroupModel> emailaccounts;
        private IEventAggregator eventAggregator;

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }
        public InteractionRequest<Notification> NotificationRequest { get; private set; }
        private string customQueryEdit = string.Empty;
        /// <summary>
        /// Clone taken on the latest save; it stays null until a save is attempted, and while null
        /// Cancel sends nothing back.
        /// </summary>
        private ReportDocumentRulesAltTR reportDocumentTRUpdate = null;
        private string description = "";

        [ImportingConstructor]
        public CustomRuleEmailViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService,
            IDatabaseService emailAccountsService)
        {
            this.sapService = sapService;
            this.emailAccountsService = emailAccountsService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            NotificationRequest = new InteractionRequest<Notification>();
            // Falls back to a plain SynchronizationContext when the constructing thread has none
            // current.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            executecommand = new DelegateCommand<RequestQueriesBM>(ExecuteCommandExecute);
            cancelcommand = new DelegateCommand(CancelCommandExecute);
            customruletocommand = new DelegateCommand(CustomRuleToCommandExecute);
            customruletcccommand = new DelegateCommand(CustomRuleTCCCommandExecute);
            customrulesubjectcommand = new DelegateCommand(CustomRuleSubjectCommandExecute);
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Opens the query editor on the Subject query. The tag tells OnNavigatedTo which field to
        /// update on return, and RuleDocEntry lets the editor save against the same rule. The Uri
        /// is the view name followed by the parameters' query-string form.
        /// </summary>
        private void CustomRuleSubjectCommandExecute()
        {
            NavigationParameters navigationParameters = new NavigationParameters();
            navigationParameters.Add("CustomQuery", ReportDocumentRulesTR.U_MSubjectQuery);
            navigationParameters.Add("Tag", CustomRuleSubject);
            navigationParameters.Add("UControlName", "Custom Query Subject");
            navigationParameters.Add("RuleDocEntry", ReportDocumentRulesTR.DocEntry);
            regionManager.RequestNavigate("MainContentRegion", new Uri(CustomQueryView + navigationParameters,
                UriKind.Relative));
        }

        /// <summary>
        /// Same as the Subject command, for the CC query with tag CustomRuleTCCC and its own editor
        /// title.
        /// </summary>
        private void CustomRuleTCCCommandExecute()
        {
            NavigationParameters navigationParameters = new NavigationParameters();
            navigationParameters.Add("CustomQuery", ReportDocumentRulesTR.U_MCCQuery);
            navigationParameters.Add("Tag", CustomRuleTCCC);
            navigationParameters.Add("UControlName", "Custom Query CC");
            navigationParameters.Add("RuleDocEntry", ReportDocumentRulesTR.DocEntry);
            regionManager.RequestNavigate("MainContentRegion", new Uri(CustomQueryView + navigationParameters,
                UriKind.Relative));
        }

        /// <summary>
        /// Same pattern for the To query; all three commands read ReportDocumentRulesTR, so they
        /// need it filled by OnNavigatedTo first.
        /// </summary>
        private void CustomRuleToCommandExecute()
        {
            NavigationParameters navigationParameters = new NavigationParameters();
            navigationParameters.Add("CustomQuery", ReportDocumentRulesTR.U_MToQuery);
            navigationParameters.Add("Tag", CustomRuleTo);
            navigationParameters.Add("UControlName", "Custom Query To");
            navigationParameters.Add("RuleDocEntry", ReportDocumentRulesTR.DocEntry);
            regionManager.RequestNavigate("MainContentRegion", new Uri(CustomQueryView + navigationParameters,
                UriKind.Relative));

        }

        /// <summary>
        /// Rebuilds the account list on each call. Name is the account Id as text, Description is a
        /// 1-based number plus the address, and Combo is the address. With two accounts, the second
        /// gets Description "2 - " followed by its address. The field is assigned directly, so no
        /// property-change notification is raised for the new collection.
        /// </summary>
        private void GetEmailAccounts()
        {
            emailaccounts = new ObservableCollection<SAPGroupModel>();

            IEnumerable<EmailAccountBM> items = emailAccountsService.GetItems<EmailAccountBM, EmailAccountTR>(new DbParameters());

            int index = 0;
            foreach (EmailAccountBM item in items)
            {
                emailaccounts.Add(new SAPGroupModel()
                {
                    Name = item.TDT.Id.ToString(),
                    Description = $"{++index} - {item.TDT.Email}",
                    Combo = item.TDT.Email
                });
            }
            // The dictionary maps each description back to the Id string. The running number keeps
            // descriptions distinct even when two accounts share an address, so ToDictionary does
            // not meet duplicate keys.
            StaticData.EmailAccounts = EmailAccounts.Distinct().ToDictionary(i => i.Description, i => i.Name);
        }

        public ObservableCollection<SAPGroupModel> EmailAccounts
        {
            get => emailaccounts;
            set
            {
                SetProperty(ref this.emailaccounts, value);
            }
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

        public ICommand CustomRuleToCommand
        {
            get { return customruletocommand; }
        }

        public ICommand CustomRuleCCCommand
        {
            get { return customruletcccommand; }
        }

        public ICommand CustomRuleSubjectCommand
        {
            get { return customrulesubjectcommand; }
        }

        /// <summary>
        /// Stored without SetProperty, so bound views are not notified when it changes.
        /// </summary>
        public string CustomQuery
        {
            get { return customQuery; }
            set
            {
                customQuery = value;
            }
        }

        /// <summary>
        /// Clones the rule before saving, so Cancel can hand back the state that was submitted
        /// whatever the save result. Results map to localized info-panel messages: Failed and any
        /// unlisted result both show "couldnotupdate", while RuleNotCreatedYet shows "updated".
        /// </summary>
        private void ExecuteCommandExecute(object ignore)
        {
            reportDocumentTRUpdate = (ReportDocumentRulesAltTR)reportDocumentTR.Clone();
            switch (ReportDocumentRulesSaver.Save(sapService, reportDocumentTR))
            {
                case RuleSaveResult.Saved:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datapublished"), false);
                    break;
                case RuleSaveResult.RuleNotCreatedYet:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("updated"), false);
                    break;
                case RuleSaveResult.NotValidated:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("datanotvalidated"), false);
                    break;
                case RuleSaveResult.Failed:
                default:
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                        SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("couldnotupdate"), false);
                    break;
            }
        }

        /// <summary>
        /// Puts the saved clone on the journal's current entry before GoBack so the previous view
        /// can pick it up; if nothing was saved, it goes back without it. Before OnNavigatedTo has
        /// stored a journal, nothing happens.
        /// </summary>
        private void CancelCommandExecute()
        {
            if (navigationJournal != null)
            {
                if (reportDocumentTRUpdate != null)
                {
                    navigationJournal.CurrentEntry.Parameters.Add(ReportDocumentRulesAltUpdate, reportDocumentTRUpdate);
                }
                navigationJournal.GoBack();
            }
        }

        /// <summary>
        /// Always allows leaving, so unsaved changes to the copy are dropped without a prompt.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// The working copy the view binds to; the query commands and OnNavigatedTo read and write
        /// its fields.
        /// </summary>
        public ReportDocumentRulesAltTR ReportDocumentRulesTR
        {
            get { return reportDocumentTR; }
            set { SetProperty(ref reportDocumentTR, value); }
        }

        /// <summary>
        /// Parameters are read from the journal's current entry, and a non-null Tag marks a return
        /// from the query editor. The matching query field takes CustomQueryEdit when present and
        /// is left unchanged when the editor went back without saving. For example, tag
        /// CustomRuleTo with an edit replaces only U_MToQuery. This branch writes into the existing
        /// ReportDocumentRulesTR, so it relies on an earlier first arrival having filled it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            NavigationParameters parameters = navigationContext.NavigationService.Journal.CurrentEntry.Parameters;
            string tag = (string)parameters["Tag"];
            if (tag != null)
            {
                string queryEdit = (string)parameters["CustomQueryEdit"];
                if (tag == CustomRuleTo)
                {
                    if (queryEdit != null)
                    {
                        ReportDocumentRulesTR.U_MToQuery = queryEdit;
                    }
                }
                if (tag == CustomRuleTCCC)
                {
                    if (queryEdit != null)
                    {
                        ReportDocumentRulesTR.U_MCCQuery = queryEdit;
                    }
                }
                if (tag == CustomRuleSubject)
                {
                    if (queryEdit != null)
                    {
                        ReportDocumentRulesTR.U_MSubjectQuery = queryEdit;
                    }
                }
            }
            else
            {
                // Without a tag, this is a first arrival. The rule object is cast to
                // ReportDocumentRulesTR, so a value of another type throws InvalidCastException,
                // and a missing value leaves the current copy as it is.
                var report = navigationContext.Parameters[ReportDocumentRulesAlt];
                if (report != null)
                {
                    ReportDocumentRulesTR = new ReportDocumentRulesAltTR();
                    CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation.ReportDocumentRulesTR fromSessionReportDocumentRulesTR =
                        (CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation.ReportDocumentRulesTR)report;
                    // Accounts must be loaded first because the lookup matches U_EmailAccount, as
                    // text, against each Name (the Id string). When nothing matches, null is
                    // passed as the account.
                    GetEmailAccounts();
                    SAPGroupModel ea = EmailAccounts.Where(e => e.Name == fromSessionReportDocumentRulesTR.U_EmailAccount.ToString()).FirstOrDefault();
                    ReportDocumentRulesTR.FillTemplatesRulesAltTR(fromSessionReportDocumentRulesTR, null, null, null, null, null, null, ea);
                }
            }
            // The journal is kept for Cancel, and the title is the same whichever branch ran.
            navigationJournal = navigationContext.NavigationService.Journal;
            UControlName = "Custom Rule";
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
