/*
 * Three state values: Removed, NewInstance and ReaderFromSource.
 */
namespace CylaLia.LabelPrinting.Core.Database.Enumerations
{
    public enum TRStateEnumeration
    {
        Removed,
        NewInstance,
        ReaderFromSource
    }
}
