/*
 * Data interfaces that TerminationReasonService.GetDataInterface can create, valued 0 to 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TerminationReasonServiceDataInterfaces
    {
        trsTerminationReason,
        trsTerminationReasonParamsCollection,
        trsTerminationReasonParams
    }
}
