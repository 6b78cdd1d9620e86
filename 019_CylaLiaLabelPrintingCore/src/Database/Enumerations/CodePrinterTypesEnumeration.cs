/*
 * Each value is its letter's character code, so (CodePrinterTypesEnumeration)'R' gives Report.
 */
namespace CylaLia.LabelPrinting.Core.Database.Enumerations
{
    public enum CodePrinterTypesEnumeration
    {
        Label = 'L',
        Report = 'R',
        Both = 'B'
        
    }
}
