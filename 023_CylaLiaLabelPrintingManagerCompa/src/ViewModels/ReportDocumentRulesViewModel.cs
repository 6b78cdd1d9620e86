using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Data;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// The report document rules (@CT_LP_RDOR: which report prints, or is mailed, for which requester, transaction
    /// and document type), by requester and transaction type. A stored rule opens its custom rules
    /// (EditReportDocumentRulesView, ParentDocEntry) and its e-mail (CustomRuleEmailView, ReportDocumentRulesAlt).
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class ReportDocumentRulesViewModel : TableRowsViewModel<ReportDocumentRulesBM, ReportDocumentRulesTR, ReportDocumentRulesAltTR>
    {
        private string dbName;

        [ImportingConstructor]
        public ReportDocumentRulesViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
            : base(regionManager, eventAggregator, sapService)
        {
            TemplatesLCV = new ListCollectionView(Rows);
            TemplatesLCV.SortDescriptions.Add(new SortDescription(nameof(ReportDocumentRulesTR.U_Requester), ListSortDirection.Ascending));
            TemplatesLCV.SortDescriptions.Add(new SortDescription(nameof(ReportDocumentRulesTR.U_TransactionType), ListSortDirection.Ascending));
            EditCustomRulesCommand = new DelegateCommand(() => OpenRule("EditReportDocumentRulesView"));
            EmailCommand = new DelegateCommand(() => OpenRule("CustomRuleEmailView"));
        }

        public ListCollectionView TemplatesLCV { get; private set; }

        public ICommand EditCustomRulesCommand { get; private set; }

        public ICommand EmailCommand { get; private set; }

        protected override string ViewName => "ReportDocumentRulesView";

        protected override ReportDocumentRulesAltTR NewRow() => new ReportDocumentRulesAltTR();

        protected override ReportDocumentRulesAltTR FromTable(ReportDocumentRulesTR tr)
        {
            var row = new ReportDocumentRulesAltTR();
            row.FillTemplatesRulesAltTR(tr, null, null, null, null, null, null, null);
            return row;
        }

        protected override ReportDocumentRulesTR ToTable(ReportDocumentRulesAltTR row) => row.GetRealTRModel();

        protected override void OnNavigatedTo(NavigationContext navigationContext, string dbName)
        {
            this.dbName = dbName;
        }

        private void OpenRule(string view)
        {
            // A rule not stored yet has no DocEntry its custom rules and queries could name.
            if (Selected == null || Selected.DocEntry <= 0)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("NoItemSelected"), false);
                return;
            }
            var navigationParameters = new NavigationParameters();
            navigationParameters.Add("DbName", dbName);
            navigationParameters.Add("ParentDocEntry", Selected.DocEntry);
            navigationParameters.Add("ReportDocumentRulesAlt", Selected.GetRealTRModel());
            // The rule goes as an object, so with the parameters beside the view's name, not in its query string.
            regionManager.RequestNavigate("MainContentRegion", new Uri(view, UriKind.Relative), navigationParameters);
        }
    }
}
