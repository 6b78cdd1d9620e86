using CylaLia.AppEngine.MRPPlugin.Queries.BaseQueries;

namespace CylaLia.AppEngine.MRPPlugin.Queries.Query
{
    /// <summary>
    /// The plug-in's query builders.
    /// </summary>
    public static class Query
    {
        public static IBaseQueries BaseQueries { get; } = new BaseQueries();
    }
}
