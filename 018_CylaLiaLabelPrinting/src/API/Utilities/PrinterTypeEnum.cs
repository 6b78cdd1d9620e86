/*
 * Printer kinds backed by letter codes; each value equals its character's numeric code.
 */
namespace CylaLia.LabelPrinting.API.Utilities
{
    public enum PrinterTypeEnum
    {
        DocumentPrinter = 'R',
        Both = 'B',
        Label = 'L'
    }
}
