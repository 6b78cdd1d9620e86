using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// The report parameter mappings (@CT_LP_RPMP): which of a report document's parameter slots (NameEnum) takes which
    /// value (a parameter, TypeEnum.Parameter, or an SQL query, TypeEnum.Sql). The view keeps StaticData.Mappers to
    /// the slots chosen in the grid.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class ReportParameterMapperViewModel : TableRowsViewModel<ReportParameterMapperBM, ReportParameterMapperTR, ReportParameterMapperTR>
    {
        [ImportingConstructor]
        public ReportParameterMapperViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
            : base(regionManager, eventAggregator, sapService)
        {
        }

        public string[] ParameterNames { get; } = Enum.GetNames(typeof(NameEnum));

        public string[] Types { get; } = Enum.GetNames(typeof(TypeEnum));

        protected override string ViewName => "ReportParameterMapperView";

        protected override ReportParameterMapperTR NewRow() => new ReportParameterMapperTR();

        protected override ReportParameterMapperTR FromTable(ReportParameterMapperTR tr) => tr;

        protected override ReportParameterMapperTR ToTable(ReportParameterMapperTR row) => row;

        protected override void OnRowsLoaded()
        {
            Validators.StaticData.Mappers = Rows.Select(r => r.U_ParameterName).Where(n => n != null).ToList();
        }
    }
}
