/*
 * Code-behind for a report parameter mapping view that MEF creates per import, with the injected
 * view model as its DataContext. Its combo handler keeps the shared Validators.StaticData.Mappers
 * collection matching the combos' selections. The other handlers are empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("ReportParameterMapperView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ReportParameterMapperView : UserControl
    {
        public ReportParameterMapperView()
        {
            InitializeComponent();
        }

        [Import]
        public ViewModels.ReportParameterMapperViewModel ViewModel { set { DataContext = value; } }

        private void SelectedTypeClick(object sender, SelectionChangedEventArgs e)
        {
        }

        private void CurrentCellChangedClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the first removed and first added items are used. Switching from X to Y removes X
        /// and then adds Y. A first selection only adds.
        /// </summary>
        private void comboN_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                string s2 = e.RemovedItems[0].ToString();
                Validators.StaticData.Mappers.Remove(s2);
            }
            if (e.AddedItems.Count > 0)
            {
                string s = e.AddedItems[0].ToString();
                Validators.StaticData.Mappers.Add(s);
            }
        }

        private void comboN_DropDownClosed_1(object sender, EventArgs e)
        {
        }
    }
}
