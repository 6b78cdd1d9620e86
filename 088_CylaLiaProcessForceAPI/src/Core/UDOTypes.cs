/*
 * Three UDO kinds: MasterData is 0, Document is 1 and NoObject is 2.
 */
namespace CylaLia.ProcessForce.API.Core
{
    public enum UDOTypes
    {
        MasterData,
        Document,
        NoObject
    }
}
