using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Drivers;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels.Templates;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Printers.ViewModels
{
    /// <summary>
    /// The driver properties of one printer (the printers screen's Properties: PrinterParams and PrinterType):
    /// one row per setting of its printer type's driver, with the value stored in CT_LP_PRINTERPARAMETERS or the
    /// driver's default; Update stores every row.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DefaultPrinterPropertiesViewModel : BindableBase, INavigationAware
    {
        private readonly IDatabaseService printersService;
        private readonly IEventAggregator eventAggregator;
        private readonly List<Tuple<ResultPanel, PrinterParametersTR, bool>> rows = new List<Tuple<ResultPanel, PrinterParametersTR, bool>>();
        private IRegionNavigationJournal navigationJournal;
        private string printerCode;

        [ImportingConstructor]
        public DefaultPrinterPropertiesViewModel(IDatabaseService printersService, IEventAggregator eventAggregator)
        {
            this.printersService = printersService;
            this.eventAggregator = eventAggregator;
            Properties = new ObservableCollection<ResultPanel>();
            UpdateCommand = new DelegateCommand(UpdateCommandExecute);
            CancelCommand = new DelegateCommand(() => navigationJournal?.GoBack());
        }

        public ObservableCollection<ResultPanel> Properties { get; }

        public ICommand UpdateCommand { get; }

        public ICommand CancelCommand { get; }

        public string PrinterCode
        {
            get => printerCode;
            set => SetProperty(ref printerCode, value);
        }

        private void Load(string printerType)
        {
            rows.Clear();
            Properties.Clear();
            var db = printersService.PassDbService();
            var type = db.GetObject<PrinterTypeTR>(new DbParameters(new BaseParameters() { Name = "PrinterTypeCode", ParameterType = typeof(string), Value = printerType }));
            IDriver driver = type == null || string.IsNullOrEmpty(type.PrinterDriverName) ? null
                : SingletonBaseClass<DriverManager>.Instance.GetDriverFromFilename(Path.GetFileName(type.PrinterDriverName));
            if (driver == null)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrinterTypeNotFound"), false);
                return;
            }
            var stored = db.GetObjects<PrinterParametersTR>(new DbParameters(new BaseParameters() { Name = "PrinterCode", ParameterType = typeof(string), Value = PrinterCode })).ToList();
            foreach (IDriverProperty setting in driver.DriverSettings)
            {
                PrinterParametersTR tr = stored.FirstOrDefault(p => p.ParameterName == setting.ParameterName);
                bool exists = tr != null;
                if (!exists)
                    tr = new PrinterParametersTR() { PrinterCode = PrinterCode, PrinterType = printerType, ParameterName = setting.ParameterName, NvarcharValue = " " };
                string value = exists ? StoredValue(setting, tr) : Convert.ToString(setting.Value, CultureInfo.InvariantCulture);
                ResultPanel row;
                if (setting.ItemSourceValue != null)
                    row = new ComboViewModel(setting, value);
                else if (setting.ValueType == typeof(bool))
                    // Stored as "1"/"0" (CheckBoxViewModel.ModifyPrinterParameter), given by drivers as "True"/"False".
                    row = new CheckBoxViewModel(setting, (value == "1" || string.Equals(value, "True", StringComparison.OrdinalIgnoreCase)).ToString());
                else
                    row = new TextViewModel(setting, value);
                rows.Add(Tuple.Create(row, tr, exists));
                Properties.Add(row);
            }
        }

        private static string StoredValue(IDriverProperty setting, PrinterParametersTR tr)
        {
            if (setting.ValueType == typeof(int))
                return tr.IntValue.ToString(CultureInfo.CurrentCulture);
            if (setting.ValueType == typeof(double) || setting.ValueType == typeof(decimal))
                return tr.DoubleValue.ToString(CultureInfo.CurrentCulture);
            return tr.NvarcharValue;
        }

        private void UpdateCommandExecute()
        {
            try
            {
                var db = printersService.PassDbService();
                foreach (var row in rows)
                {
                    PrinterParametersTR tr = row.Item2;
                    row.Item1.ModifyPrinterParameter(ref tr);
                    if (row.Item3)
                        db.Update<PrinterParametersTR>(tr);
                    else
                        db.Add<PrinterParametersTR>(tr);
                }
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrintersUpdated"), false);
                navigationJournal?.GoBack();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Updating the printer's properties"));
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("couldnotupdate"), false);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            navigationJournal = navigationContext.NavigationService.Journal;
            PrinterCode = navigationContext.Parameters["PrinterParams"] as string;
            Load(navigationContext.Parameters["PrinterType"] as string);
        }
    }
}
