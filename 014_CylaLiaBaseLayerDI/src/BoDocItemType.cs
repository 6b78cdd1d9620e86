/*
 * Document line item kind: item 0 or resource 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocItemType
    {
        dit_Item = 0,
        dit_Resource = 1,
    }
}
