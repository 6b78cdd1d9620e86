/*
 * Holds the add-entry model's cancel command, time-entry helper, component list, quantity and
 * quality warning collections, active-entries text and auto-fill lists, and closes the
 * manual-entry window when cancel runs.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Base;
using System.Collections.ObjectModel;
using CylaLia.PDC.Data.Enums;
using System.ComponentModel;
using NLog;
using MahApps.Metro.Controls;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        public BaseCommand Cancel { get; set; }

        public TimeRegistryLogHelperWrapper HelperForTimeEntry { get; set; }

        public List<ItemCodeDoc> ComponentsList;

        public ObservableCollection<QuantityWarningsModel> quantityWarningsModels;

        public ObservableCollection<QualityWarningsModel> qualityWarningsModels;

        public string ActiveEntries;

        public List<AutoFillQuantityMaterialsLogEntryData> AutoFillQuantities;

        public List<AutoFillQualityTestResultsData> AutoFillQualityTestResults;

        private void ExecCancel(object p)
        {
            // The command parameter must be the AddManualEntryWindow itself: any other type throws
            // InvalidCastException here, and null passes the cast but fails on Close.
            CylaLia.PDC.Data.Views.AddManualEntry.AddManualEntryWindow window = (CylaLia.PDC.Data.Views.AddManualEntry.AddManualEntryWindow)p;
            window.Close();
        }
    }
}
