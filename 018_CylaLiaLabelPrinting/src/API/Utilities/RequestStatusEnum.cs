/*
 * Lifecycle states of a request, numbered in order from 0 to 2.
 */
namespace CylaLia.LabelPrinting.API.Utilities
{
    public enum RequestStatusEnum
    {
        Awaiting = 0,
        Executing = 1,
        Finished = 2
    }
}
