using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Data;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// The printing rules (@CT_LP_TPLR: which template prints for which requester, transaction type, document,
    /// item, partner ...), listed by requester, transaction type and rule index; the view reorders the rules of one
    /// requester and transaction type by dragging (their rule indexes swap), and Update writes them.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class PrintingRulesViewModel : TableRowsViewModel<TemplateRulesBM, TemplateRulesTR, TemplatesRulesAltTR>
    {
        [ImportingConstructor]
        public PrintingRulesViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
            : base(regionManager, eventAggregator, sapService)
        {
            TemplatesLCV = new ListCollectionView(Rows);
            TemplatesLCV.SortDescriptions.Add(new SortDescription(nameof(TemplateRulesTR.U_Requester), ListSortDirection.Ascending));
            TemplatesLCV.SortDescriptions.Add(new SortDescription(nameof(TemplateRulesTR.U_TransactionType), ListSortDirection.Ascending));
            TemplatesLCV.SortDescriptions.Add(new SortDescription(nameof(TemplateRulesTR.U_RuleIndex), ListSortDirection.Ascending));
        }

        public ListCollectionView TemplatesLCV { get; private set; }

        protected override string ViewName => "PrintingRulesView";

        protected override TemplatesRulesAltTR NewRow() => new TemplatesRulesAltTR();

        protected override TemplatesRulesAltTR FromTable(TemplateRulesTR tr)
        {
            var row = new TemplatesRulesAltTR();
            row.FillTemplatesRulesAltTR(tr);
            return row;
        }

        protected override TemplateRulesTR ToTable(TemplatesRulesAltTR row) => row.GetRealTRModel();
    }
}
