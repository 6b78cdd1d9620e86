/*
 * Reports whether multiple branches are enabled by checking whether OADM's MltpBrnchs value equals
 * "Y".
 */
using CylaLia.Core2.DI.Database;

namespace CylaLia.AppEngine.MRPPlugin.Tools
{

    public class QueryTools : IQueryTools
    {
        public bool BranchesEnabled(string Token)
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "MltpBrnchs").Equals("Y");
        }
    }
}
