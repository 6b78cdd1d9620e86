/*
 * A cache entry that holds a list of documents, tagged with the object type passed in, and starts
 * with an empty list rather than null.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    using System.Collections.Generic;
    using CylaLia.ProcessForce.API.Tools.MRP.Obj;

    public class BaseDocumentCache : LoaderCachedData<List<IDoc>>
    {
        public BaseDocumentCache(string type)
        {
            this.ObjectType = type;
            Value = new List<IDoc>();
        }
    }
}
