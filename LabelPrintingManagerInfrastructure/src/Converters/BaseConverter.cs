using System;
using System.Windows.Markup;

namespace CylaLia.LabelPrinting.Manager.Infrastructure.Converters
{
    /// <summary>
    /// Base of the modules' value converters: a markup extension that hands back the converter itself, so a
    /// converter can be named inline in XAML without a resource.
    /// </summary>
    public abstract class BaseConverter : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
