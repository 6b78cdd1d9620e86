/*
 * Values are letter codes; Started is 'C', while 'S' means Stopped.
 */
namespace CylaLia.LabelPrinting.Core.Database.Enumerations
{
    public enum CodeRequestStatus
    {
        Started = 'C',
        Modified = 'M',
        Stopped = 'S',
        Finished = 'F'
    }
}
