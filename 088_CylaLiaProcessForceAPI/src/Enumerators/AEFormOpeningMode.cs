/*
 * Form opening mode. EnumType pairs FormAndBrowser, value 3, with the combined code FB.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3 }, new[] { "F", "B", "FB" }, 1)]
    public enum AEFormOpeningMode
    {
        Form = 1,
        Browser = 2,
        FormAndBrowser = 3
    }
}
