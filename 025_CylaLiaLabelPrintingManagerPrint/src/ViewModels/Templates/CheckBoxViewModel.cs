/*
 * Settings panel for a driver property shown as a check box: the property's description is the
 * label, an optional stored string sets the starting state, and the state is written back into a
 * printer parameter as 1 or 0.
 */
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Drivers;
using System;

namespace CylaLia.LabelPrinting.Manager.Printers.ViewModels.Templates
{
    public class CheckBoxViewModel : ResultPanel
    {
        private string checkboxcontent;
        private bool boolvalue;
        public string CheckBoxContent
        {
            get { return checkboxcontent; }
            set
            {
                checkboxcontent = value;
                NotifyPropertyChanged("CheckBoxContent");
            }
        }

        public bool BoolValue
        {
            get { return boolvalue; }
            set
            {
                boolvalue = value;
                NotifyPropertyChanged("BoolValue");
            }
        }

        public override void ModifyPrinterParameter(ref PrinterParametersTR tr)
        {
            tr.NvarcharValue = BoolValue ? "1" : "0";
        }

        public CheckBoxViewModel(IDriverProperty driverProperty)
        {
            this.CheckBoxContent = driverProperty.Description;
        }

        /// <summary>
        /// Convert.ToBoolean reads true or false text, ignoring case; null gives false and other
        /// text throws FormatException.
        /// </summary>
        public CheckBoxViewModel(IDriverProperty driverProperty, string value) : this(driverProperty)
        {
            this.BoolValue = Convert.ToBoolean(value);
        }
    }
}
