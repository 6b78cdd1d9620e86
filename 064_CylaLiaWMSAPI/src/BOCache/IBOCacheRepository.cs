/*
 * Contract to store and fetch a BusinessItem under a string cache id.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;

namespace CylaLia.WMS.API.BOCache
{
    public interface IBOCacheRepository
    {

        void UpdateBO(string cacheId, BusinessItem value);
        BusinessItem GetBoFromCache(String cacheId);
    }
}
