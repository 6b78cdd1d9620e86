/*
 * Document kind: items 0 or service 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocumentTypes
    {
        dDocument_Items = 0,
        dDocument_Service = 1,
    }
}
