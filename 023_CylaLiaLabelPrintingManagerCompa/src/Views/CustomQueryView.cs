/*
 * WPF user control exported to MEF as "CustomQueryView" and built afresh for each request; MEF
 * then sets its imported CustomQueryViewModel as the DataContext.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("CustomQueryView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CustomQueryView:
        UserControl
    {
        public CustomQueryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF fills this import after the constructor, so InitializeComponent runs while the
        /// bindings still have no source.
        /// </summary>
        [Import]
        public CustomQueryViewModel ViewModel
        {
            set { this.DataContext = value; }
        }


        private void DataGridEventTriggers_CurrentCellChanged_1(object sender, EventArgs e)
        {

        }
    }
}
