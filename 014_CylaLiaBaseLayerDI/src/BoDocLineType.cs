/*
 * Line kind: regular 0 or alternative 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocLineType
    {
        dlt_Regular = 0,
        dlt_Alternative = 1,
    }
}
