/*
 * Chooses a tab's DataTemplate by the runtime type of its item. Info, errors and parameters view
 * models get the matching template property, and any other item, including null, gets no template.
 */
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    public class RequestTCSelector : DataTemplateSelector
    {
        public DataTemplate InfoTemplate { get; set; }
        public DataTemplate ErrorsTemplate { get; set; }
        public DataTemplate ParametersTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is InfoTemplateViewModel)
                return InfoTemplate;
            if (item is ErrorsTemplateViewModel)
                return ErrorsTemplate;
            if (item is ParametersViewModel)
                return ParametersTemplate;
            return null;
        }
    }
}
