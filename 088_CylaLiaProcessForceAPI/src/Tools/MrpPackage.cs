/*
 * Bundles recommendations, schemas, query data and a cache of loaded data keyed by object type,
 * which is filled once per key and later read back as typed loaders.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools
{
    public class MrpPackage
    {
        public bool LoadFromCache { get; set; }
		public bool SaveConfiguration { get; set; }

		public Dictionary<string, BaseCacheData> CachedData { get; set; }
        public List<Recomendations> Recomendations { get; set; }
        public string ExceptionString { get; set; }
		public List<UDOSchema> schemas { get; set; }
		public List<QueryCachedData> QueriesData { get; set; }
		public string DBType { get; set; } = "H";

		public MrpPackage()
        {
            // Only CachedData is created here; the other collections stay null until assigned.
            CachedData = new Dictionary<string, BaseCacheData>();
        }

        [Log]
        internal void SaveChachedData(BaseCacheData cachedData)
        {
            // The first entry for an ObjectType wins; later ones with the same key are ignored
            // instead of throwing.
            if (!CachedData.ContainsKey(cachedData.ObjectType))
            {
                CachedData.Add(cachedData.ObjectType, cachedData);
            }
        }

		[Log]
		internal LoaderCachedData<T> GetCachedData<T>(string docType)
		{
            if (CachedData.ContainsKey(docType))
			{
				// Yields null, not an exception, when the stored entry isn't a LoaderCachedData<T>
				// for this T.
				return CachedData[docType] as LoaderCachedData<T>;
			}

			throw new KeyNotFoundException($"{docType} not found in to cached Data");
		}
	}
}
