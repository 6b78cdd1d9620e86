/*
 * Creates an InternalDoubleConverter on first access to Converter and reuses it afterwards.
 */
namespace CylaLia.Core.UI.Tools.Converters
{
    public class DoubleConverter
    {
        public static InternalDoubleConverter Converter => _converter ?? (_converter = new InternalDoubleConverter());

        private static InternalDoubleConverter _converter;
    }
}
