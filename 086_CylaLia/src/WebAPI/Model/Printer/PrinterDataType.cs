/*
 * Selects which printout data is meant: all of it, the header only, or the items only.
 */
namespace CylaLia.WebAPI.Model.Printer
{
    public enum PrinterDataType
    {
        All = 0,
        Header = 1,
        Items = 2,
    }
}
