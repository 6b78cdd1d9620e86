/*
 * Code-behind for a WPF view that MEF builds anew for each import; the injected view model becomes
 * its DataContext. Whenever the grid's current cell changes, the shared StaticData.EmployeesList
 * is rebuilt from the U_Employee value of every grid row.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    /// <summary>
    /// Logika interakcji dla klasy EventTriggersView.xaml
    /// </summary>
    [Export("EventTriggersView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]

    public partial class EventTriggersView : UserControl
    {
        public EventTriggersView()
        {
            InitializeComponent();
        }

        [Import]
        public ViewModels.EventTriggersViewModel ViewModel { set { DataContext = value; } }

        private void DataGridEventTriggers_CurrentCellChanged_1(object sender, EventArgs e)
        {
            // Cleared first so the list ends up with exactly one entry per row now in the grid,
            // rebuilt on every cell move.
            StaticData.EmployeesList.Clear();
            foreach (var item in DataGridEventTriggers.Items)
            {
                Core.Database.Data.SAPTableRepresentation.EventTriggersTR eTR = (Core.Database.Data.SAPTableRepresentation.EventTriggersTR)item;
                StaticData.EmployeesList.Add(eTR.U_Employee.ToString());
            }
        }
    }
}
