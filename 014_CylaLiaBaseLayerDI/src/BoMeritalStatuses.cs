/*
 * Status codes: single, married, divorced, widowed, not specified, 0 to 4.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoMeritalStatuses
    {
        mts_Single = 0,
        mts_Married = 1,
        mts_Divorced = 2,
        mts_Widowed = 3,
        mts_NotSpecified = 4,
    }
}
