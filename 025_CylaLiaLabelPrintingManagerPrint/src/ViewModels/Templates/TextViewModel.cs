/*
 * Text-box row view model that holds the typed string and, on request, converts it by the driver
 * property's value type into the printer-parameter record.
 */
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Drivers;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Printers.ViewModels.Templates
{
    public class TextViewModel : ResultPanel
    {
        public TextViewModel(IDriverProperty driverProperty)
        {
            prop = driverProperty;
        }

        public TextViewModel(IDriverProperty driverProperty, String value) : this(driverProperty)
        {
            TextValue = value;
        }

        private IDriverProperty prop;
        private string texvalue;
        public string TextValue
        {
            get { return texvalue; }
            // Notifies on every set, even when the value is unchanged.
            set { texvalue = value; NotifyPropertyChanged("TextValue"); }
        }

        /// <summary>
        /// Input that fails to parse leaves tr untouched: "12" for an Int32 property sets IntValue
        /// to 12, while "abc" sets nothing. Double properties are parsed as Decimal into
        /// DoubleValue, and String properties take the text as is.
        /// </summary>
        public override void ModifyPrinterParameter(ref PrinterParametersTR tr)
        {
            if (prop.ValueType == typeof(Int32))
            {
                int test;
                if (int.TryParse(TextValue, out test))
                    tr.IntValue = test;
            }

            if (prop.ValueType == typeof(Double))
            {
                Decimal test;
                if (Decimal.TryParse(TextValue, out test))
                    tr.DoubleValue = test;
            }

            if (prop.ValueType == typeof(String)){
                tr.NvarcharValue = TextValue;
            }
        }
    }
}
