/*
 * Code-behind for a per-import WPF view whose injected view model is set as its DataContext. Combo
 * selection changes keep the shared Validators.StaticData.Mappers collection in step with the
 * combos' current picks. The remaining handlers are empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("ParameterMapperView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ParameterMapperView : UserControl
    {
        public ParameterMapperView()
        {
            InitializeComponent();
        }

        [Import]
        public ViewModels.ParameterMapperViewModel ViewModel { set { DataContext = value; } }

        private void SelectedTypeClick(object sender, SelectionChangedEventArgs e)
        {
        }

        private void CurrentCellChangedClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the first removed and first added item count. Changing a combo from A to B removes
        /// A and then adds B. A first pick, with nothing removed, only adds.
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
