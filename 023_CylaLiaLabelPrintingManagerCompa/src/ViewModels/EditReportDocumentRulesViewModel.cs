using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// The custom rules (@CT_LP_RDCR) of one report document rule (ParentDocEntry: their U_ReportCode). A custom rule
    /// is added or edited on CustomRuleView, which saves it itself (ReportDocumentRulesSaver.SaveCustomRule); on the
    /// way back the list is read again.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class EditReportDocumentRulesViewModel : TableRowsViewModel<ReportDocumentCustomRulesBM, ReportDocumentCustomRulesTR, ReportDocumentCustomRulesTR>
    {
        private const string CustomRuleView = "CustomRuleView";
        private int parentDocEntry;

        [ImportingConstructor]
        public EditReportDocumentRulesViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
            : base(regionManager, eventAggregator, sapService)
        {
            AddCustomRuleCommand = new DelegateCommand(() => OpenCustomRule(null));
            EditCustomRuleCommand = new DelegateCommand(() =>
            {
                if (Selected == null)
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("NoItemSelected"), false);
                else
                    OpenCustomRule(Selected);
            });
        }

        public ICommand AddCustomRuleCommand { get; private set; }

        public ICommand EditCustomRuleCommand { get; private set; }

        protected override string ViewName => "EditReportDocumentRulesView";

        protected override ReportDocumentCustomRulesTR NewRow() => new ReportDocumentCustomRulesTR { U_ReportCode = parentDocEntry.ToString() };

        protected override ReportDocumentCustomRulesTR FromTable(ReportDocumentCustomRulesTR tr) => tr;

        protected override ReportDocumentCustomRulesTR ToTable(ReportDocumentCustomRulesTR row) => row;

        protected override IParameterList LoadParameters() => new DbParameters(sapService.DatabaseName,
            new BaseParameters { Name = "U_ReportCode", ParameterType = typeof(string), Value = parentDocEntry.ToString() });

        protected override void OnNavigatedTo(NavigationContext navigationContext, string dbName)
        {
            // Coming back from CustomRuleView the journal's entry is still this screen's, with its ParentDocEntry.
            int.TryParse(navigationContext.Parameters["ParentDocEntry"]?.ToString(), out parentDocEntry);
        }

        private void OpenCustomRule(ReportDocumentCustomRulesTR rule)
        {
            var navigationParameters = new NavigationParameters();
            navigationParameters.Add("ReportCode", parentDocEntry.ToString());
            navigationParameters.Add("RuleName", rule?.U_RuleName ?? string.Empty);
            navigationParameters.Add("Query", rule?.U_Query ?? string.Empty);
            navigationParameters.Add("TransactionType", (rule == null ? TransactionType.Add : TransactionType.Update).ToString());
            navigationParameters.Add("CustomRuleDocEntry", rule?.DocEntry ?? 0);
            navigationParameters.Add("ParentDocEntry", parentDocEntry);
            regionManager.RequestNavigate("MainContentRegion", new Uri(CustomRuleView, UriKind.Relative), navigationParameters);
        }
    }
}
