/*
 * Contract for caching BusinessItem objects: it stores them, returns a cached or raw cached
 * counterpart of a current item, and maps an item through ThinnerBO.
 */
using CylaLia.WebAPI.Model.BusinessItem;
namespace CylaLia.WMS.API.BOCache
{
    public interface IBOCacheService
    {
        void UpdateBO(BusinessItem value);
        BusinessItem GetCachedBO(BusinessItem currentBO);
        BusinessItem GetCachedBORaw(BusinessItem currentBO);
        BusinessItem ThinnerBO(BusinessItem currentBO);
    }
}
