/*
 * Kinds of UDO: master data, document, or no object.
 */
namespace CylaLia.Core2.Beans
{
    public enum UDOTypes { MasterData, Document, NoObject }
}
