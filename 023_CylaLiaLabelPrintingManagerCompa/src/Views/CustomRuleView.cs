/*
 * WPF user control exported to MEF as "CustomRuleView"; its imported CustomRuleViewModel becomes
 * the DataContext that the XAML bindings read.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("CustomRuleView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CustomRuleView:
        UserControl
    {
        /// <summary>
        /// Each MEF request builds a new instance, because the export is marked NonShared.
        /// </summary>
        public CustomRuleView()
        {
            InitializeComponent();
        }

        [Import]
        public CustomRuleViewModel ViewModel
        {
            set { this.DataContext = value; }
        }


        private void DataGridEventTriggers_CurrentCellChanged_1(object sender, EventArgs e)
        {
            
        }
    }
}
