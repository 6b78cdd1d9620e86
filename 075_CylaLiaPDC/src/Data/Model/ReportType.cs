/*
 * Five report kinds; Operation is value 0 and the enum's default.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum ReportType
    {
        Operation, Properties, ItemDetails, Tooling, InputOutput
    }
}
