/*
 * Keeps business items in a thread-safe in-memory dictionary as JSON text keyed by cache id. Each
 * read deserializes a new BusinessItem, so edits to a returned item stay out of the cache until
 * UpdateBO overwrites the stored text.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.JsonTools;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace CylaLia.WMS.API.BOCache
{
    public class BOCacheDictionaryRepository : IBOCacheRepository
    {
        private ConcurrentDictionary<string, string> CachedBO;

        public BOCacheDictionaryRepository()
        {
            CachedBO = new ConcurrentDictionary<string, string>();
        }

        public BusinessItem GetBoFromCache(string cacheId)
        {
            // An unknown id yields null rather than throwing.
            if (CachedBO.ContainsKey(cacheId))
                return JsonConvert.DeserializeObject<BusinessItem>(CachedBO[cacheId], DefaultJsonSettinsConverters.GetJsonSettings());
            return null;
        }

        public void UpdateBO(string cacheId, BusinessItem value)
        {
            string jsonValue = JsonConvert.SerializeObject(value);
            CachedBO[cacheId] = jsonValue;
        }
    }
}
