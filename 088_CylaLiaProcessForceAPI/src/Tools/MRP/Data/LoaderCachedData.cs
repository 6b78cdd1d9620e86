/*
 * Wraps a cached value of any type with a string naming its object type; the shared base lets
 * entries of different types be handled together.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public abstract class BaseCacheData
    {
        [Log("detailed")]
        protected BaseCacheData()
        {
        }

        public string ObjectType { get; set; }
    }

    public class LoaderCachedData<T> : BaseCacheData
    {
        /// <summary>
        /// Leaves ObjectType null until it is set.
        /// </summary>
        public LoaderCachedData()
        {
        }

        public LoaderCachedData(string objectType)
        {
            this.ObjectType = objectType;
        }

        public T Value { get; set; }
    }
}
