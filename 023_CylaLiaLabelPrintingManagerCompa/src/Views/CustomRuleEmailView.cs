/*
 * WPF user control exported to MEF as "CustomRuleEmailView"; its imported CustomRuleEmailViewModel
 * becomes the DataContext that the XAML bindings read.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("CustomRuleEmailView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CustomRuleEmailView:
        UserControl
    {
        public CustomRuleEmailView()
        {
            // Loads the XAML layout; DataContext stays unset until MEF satisfies the ViewModel
            // import.
            InitializeComponent();
        }

        [Import]
        public CustomRuleEmailViewModel ViewModel
        {
            set { this.DataContext = value; }
        }


        private void DataGridEventTriggers_CurrentCellChanged_1(object sender, EventArgs e)
        {

        }
    }
}
