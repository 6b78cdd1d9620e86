/*
 * Settings panel for a driver property shown as a drop-down: the key/value pairs come from the
 * property's item source, an optional stored key picks the starting item, and the chosen item's
 * key is written back into a printer parameter.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Drivers;

namespace CylaLia.LabelPrinting.Manager.Printers.ViewModels.Templates
{
    public class ComboViewModel : ResultPanel
    {
        private List<KeyValuePair<string, string>> stringlist;
        private KeyValuePair<string, string> stringlistitem;

        public List<KeyValuePair<string, string>> StringList
        {
            get { return stringlist; }
            set
            {
                stringlist = value;
                NotifyPropertyChanged("Combo");
            }
        }

        public KeyValuePair<string, string> StringListItem
        {
            get { return stringlistitem; }
            set
            {
                stringlistitem = value;
                NotifyPropertyChanged("StringListItem");
            }
        }

        /// <summary>
        /// Stores the selected pair's key, not its displayed value.
        /// </summary>
        public override void ModifyPrinterParameter(ref PrinterParametersTR tr)
        {
            tr.NvarcharValue = StringListItem.Key;
        }

        public ComboViewModel(IDriverProperty driverproperty)
        {
            StringList = new List<KeyValuePair<string, string>>();
            // Items are taken as dynamic, so an item that is not a KeyValuePair of two strings
            // fails at run time when added.
            foreach (dynamic item in driverproperty.ItemSourceValue)
            {
                StringList.Add(item);
            }
        }
        /// <summary>
        /// Selects the first pair whose key equals the stored value; when none matches,
        /// StringListItem keeps the default pair, whose key is null.
        /// </summary>
        public ComboViewModel(IDriverProperty driverproperty, string value) : this(driverproperty)
        {
            foreach (var item in StringList)
            {
                if (item.Key == value)
                {
                    StringListItem = item;
                    break;
                }
            }
        }
    }
}
