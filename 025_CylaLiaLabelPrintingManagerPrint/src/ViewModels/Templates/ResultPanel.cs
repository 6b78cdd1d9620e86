/*
 * Base view model for one printer-setting row: it raises property-change notifications for
 * bindings and lets subclasses write their edited value into a PrinterParametersTR record.
 */
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Drivers;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Printers.ViewModels.Templates
{
    public class ResultPanel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public ResultPanel()
        {
        }

        public ResultPanel(IDriverProperty driverproperty)
        {
        }

        /// <summary>
        /// Does nothing here; subclasses override it to copy their value into tr.
        /// </summary>
        public virtual void ModifyPrinterParameter(ref PrinterParametersTR tr)
        {
        }

        public void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
