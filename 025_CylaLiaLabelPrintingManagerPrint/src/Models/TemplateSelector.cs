/*
 * Picks the WPF data template for each setting view model by its runtime type, using the templates
 * set on this selector's properties.
 */
using CylaLia.LabelPrinting.Manager.Printers.ViewModels.Templates;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Printers.Models
{
    public class TemplateSelector : DataTemplateSelector
    {
        public DataTemplate ComboTemplate { get; set; }
        public DataTemplate TextTemplate { get; set; }
        public DataTemplate CheckBoxTemplate { get; set; }
        public DataTemplate ResultTemplate { get; set; }

        public DataTemplate MarginTemplate { get; set; }

        public DataTemplate PaperSizeTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ComboViewModel)
            {
                return ComboTemplate;
            }
            else if (item is TextViewModel)
            {
                return TextTemplate;
            }
            else if (item is CheckBoxViewModel)
            {
                return CheckBoxTemplate;
            }
            else if (item is ResultPanel)
            {
                // The ResultPanel test comes after the others because TextViewModel derives from
                // ResultPanel; checked earlier, it would also catch text items.
                return ResultTemplate;
            }

            // Any other item, including null, gets no template from this selector.
            return null;
        }
    }
}
