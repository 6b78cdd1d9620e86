/*
 * Gives each derived type T one shared instance, built on the first read of Instance through
 * Lazy<T>, whose default mode runs the factory only once, even across threads.
 */
namespace CylaLia.ServiceManager.Core.Tools
{
    using System;

    public abstract class SingletonBaseClass<T> where T : class
    {
        private static readonly Lazy<T> sInstance = new Lazy<T>(() => CreateInstanceOfT());
        public static T Instance { get { return sInstance.Value; } }

        private static T CreateInstanceOfT()
        {
            // Passing true lets Activator use a non-public parameterless constructor, and a T with
            // no parameterless constructor makes it throw MissingMethodException.
            return Activator.CreateInstance(typeof(T), true) as T;
        }

    }


}
