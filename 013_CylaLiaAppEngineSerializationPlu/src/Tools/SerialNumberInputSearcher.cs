/*
 * Limits serial-number searches to outgoing @CT_SR_OSDS rows of one base document entry; the query
 * prefix ends in an open AND, so the text added after it must complete the condition.
 */
using CylaLia.Core2.DI.Database;

namespace CylaLia.AppEngine.SerializationPlugin.Tools
{
    public class SerialNumberInputSearcher : BaseSerialNumberSearcher
    {
        private int baseDocEntry { get; set; }

        public SerialNumberInputSearcher(int baseDocEntry)
        {
            baseSerialNumberMasterDataTable = "@CT_SR_OSDS";
            this.baseDocEntry = baseDocEntry;
        }

        protected override string PreparingCommonBaseQuery(string resultField, string resultName)
        {
            return $@"
SELECT {resultField} AS ""{resultName}""
FROM ""{baseSerialNumberMasterDataTable}"" T0
WHERE 
    T0.""U_BaseEntry"" = {baseDocEntry} 
    AND ""U_Direction"" = {Parameters.ParseParameter("Out")}    
    AND ";
        }
    }
}
