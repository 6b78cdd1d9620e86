using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class RecurringPurchaseTransactionsLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public RecurringPurchaseTransactionsLoader(MRPManager manager) : base(manager)
        {
        }

        public override string DocType => "RPA";

        /// <summary>
        /// No recurring purchase transaction is read: the queries hold none (IMRPQueries has no
        /// loader for them), so the cache stays empty.
        /// </summary>
        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            return new BaseDocumentCache(DocType);
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            return cache.Value;
        }
    }
}
