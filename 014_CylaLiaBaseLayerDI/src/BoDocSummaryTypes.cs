/*
 * Summary mode: none 0, by items 1, by documents 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocSummaryTypes
    {
        dNoSummary = 0,
        dByItems = 1,
        dByDocuments = 2,
    }
}
