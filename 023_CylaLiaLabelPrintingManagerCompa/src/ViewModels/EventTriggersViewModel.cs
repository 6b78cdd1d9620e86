using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// The event triggers (@CT_LP_ETRG): which employee, department and object type print from which program
    /// (SAP, PDC, WMS, ProcessForce) with which layout. The view keeps StaticData.EmployeesList to the grid's rows.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class EventTriggersViewModel : TableRowsViewModel<EventTriggersBM, EventTriggersTR, EventTriggersTR>
    {
        [ImportingConstructor]
        public EventTriggersViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
            : base(regionManager, eventAggregator, sapService)
        {
        }

        protected override string ViewName => "EventTriggersView";

        protected override EventTriggersTR NewRow() => new EventTriggersTR();

        protected override EventTriggersTR FromTable(EventTriggersTR tr) => tr;

        protected override EventTriggersTR ToTable(EventTriggersTR row) => row;
    }
}
