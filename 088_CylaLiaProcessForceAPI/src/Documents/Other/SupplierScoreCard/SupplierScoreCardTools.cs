/*
 * Both helpers query @CT_PF_BSSC through QueryManager, matching U_BpCode against the given bpcode
 * with the caller's token.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard
{
    public static class SupplierScoreCardTools
    {
        public static string GetMasterDataCodeBasedOnBPCode(string token, string bpcode)
        {
            // Returns the Code column of the matched row as the query returns it, without checking
            // for null or empty.
            var code = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_BSSC", "Code", "U_BpCode", bpcode);
            return code;
        }

        public static bool CheckIfSupplierScoreCardAlreadyExists(string token, string bpcode)
        {
            // Reads back U_BpCode itself, so only a null or empty result counts as no existing
            // score card.
            var code = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_BSSC", "U_BpCode", "U_BpCode", bpcode);
            return !string.IsNullOrEmpty(code);
        }
    }
}
