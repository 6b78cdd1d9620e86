/*
 * Yes and No are stored as Y and N through the EnumType mapping: 1 gives Y, 2 gives N.
 */
namespace CylaLia.WMS.API.Enumerators
{
    using CylaLia.Core2.DI.Attributes;

    [EnumType(new[] { 1, 2 }, new[] { "Y", "N" })]
    public enum YesNoType
    {
        Yes = 1,
        No = 2
    }
}
