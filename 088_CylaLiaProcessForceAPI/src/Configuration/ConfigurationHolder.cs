/*
 * Keeps one process-wide holder, created on first access, that maps each token to an
 * IConfiguration; the first lookup of a token creates and stores a Configuration, and later
 * lookups of that token return the same object.
 */
namespace CylaLia.ProcessForce.API.Configuration
{
    using System.Collections.Generic;


    /// <summary>
    /// Holds list of configurations per key(token).
    /// </summary>
    public class ConfigurationHolder
    {
        private static ConfigurationHolder _holder = null; //LIKE A SINGLETON

        private static object syncRoot = new object();

        private static object _lock = new object();

        private Dictionary<string, IConfiguration> _configurations = new Dictionary<string, IConfiguration>();

        public static ConfigurationHolder Configuration
        {
            get
            {
                if (_holder == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock so that threads which both saw null before
                        // locking create only one holder.
                        if (_holder == null)
                        {
                            _holder = new ConfigurationHolder();
                        }
                    }
                }

                return _holder;
            }
        }

        public IConfiguration this[string token]
        {
            get
            {
                // The check and the insert share one lock, so concurrent first lookups of a token
                // get one shared object.
                lock (_lock)
                {
                    if (_configurations.ContainsKey(token))
                    {
                        return _configurations[token];
                    }

                    IConfiguration c = new API.Configuration.Configuration(token);
                    _configurations[token] = c;
                    return c;
                }
            }
        }
    }
}
