/*
 * Loads or saves a cached object with a token, and copies original data from one copy to another.
 */
namespace CylaLia.WMS.API.Base
{
    public interface IBaseCacheMapper<T> where T : IBaseCacheObject
    {
        void UpdateOriginalData(T inCache, T outCache);
        bool Save(string token, T cache);
        void Load(string token, T cache);
    }
}
