/*
 * Gives each derived type T one shared instance, created lazily on the first read of Instance.
 */
using System;

namespace CylaLia.LabelPrinting.Core
{
    //http://msdn.microsoft.com/en-us/library/ff650316.aspx

    public abstract class SingletonBaseClass<T> where T : class
    {

        public static T Instance
        {
            get
            {
                return sInstance.Value;
            }

        }

        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe initialisation, so the factory runs once even
        /// under concurrent first access.
        /// </summary>
        private static readonly Lazy<T> sInstance = new Lazy<T>(() => CreateInstanceOfT());

        private static T CreateInstanceOfT()
        {
            // The true argument lets Activator call a non-public constructor, so T can hide its
            // constructor.
            return Activator.CreateInstance(typeof(T), true) as T;
        }

        protected SingletonBaseClass()
        {
        }//ctor

    }//SingletonBaseClass
}
