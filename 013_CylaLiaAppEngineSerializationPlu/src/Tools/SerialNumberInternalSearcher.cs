/*
 * Points the inherited serial-number search at the @CT_SR_OSMD table.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Tools
{
    public class SerialNumberInternalSearcher : BaseSerialNumberSearcher
    {
        public SerialNumberInternalSearcher()
        {
            baseSerialNumberMasterDataTable = "@CT_SR_OSMD";
        }
    }
}
