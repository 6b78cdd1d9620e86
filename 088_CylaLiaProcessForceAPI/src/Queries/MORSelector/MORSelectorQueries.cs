/*
 * Returns named SQL texts from the MORSelector resources as strings without running them, so
 * callers must execute them themselves.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MORSelector;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Queries.MORSelector

{
    [Log(AttributePriority = 2)]
    public class MORSelectorQueries
    {

        public string GetMORSelector()
        {
            return MORSelectorResourceManager.GetResurce("GetMORSelector");
        }

        public string GetMORSelectorDynSQL()
        {
            return MORSelectorResourceManager.GetResurce("GetMORSelectorDynSQL");
        }
    }
}
