/*
 * Picks at runtime which connection factory to use. CreateInstance weighs a database version
 * number and the API level reported by Validation, then loads a factory type from a DLL beside the
 * executing assembly, or falls back to the built-in SAPConnectionFactory. Callers then call
 * CreateConnection on the returned factory. The branches that create the PF92 type name also keep
 * the factory for InstanceConnection.
 */
using System.IO;
using System.Reflection;
namespace CylaLia.Connection
{
    public abstract class ConnectionFactory
    {
        /// <summary>
        /// Assigned only by the branches that create the PF92 type name, so it stays null until one
        /// of them runs.
        /// </summary>
        static ConnectionFactory _connectionFactory;
        public abstract WMSConnection CreateConnection(string user, string pass);
        public static ConnectionFactory InstanceConnection => _connectionFactory;
        public static ConnectionFactory CreateInstance(double pfDBVersion)
        {
            Validation p = new Validation();
            int APIVersion = p.APIVersion();
            // This is the folder of the module holding this code, so the versioned DLLs must sit
            // next to it.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            // Example: 2.5 loads PF91, 3.0 loads PF92.dll, 3.2 loads PF92_v2.dll, and 3.8 with API
            // level 2 loads PF93.dll. Exactly 2.9, zero or a negative value falls through to the
            // API-level branch.
            if (pfDBVersion > 0 && pfDBVersion < 2.9)
            {
                path = Path.Combine(path, "CylaLia.Connection.PF91.dll");
                // Assembly.CreateInstance returns null when the type name is not found in the
                // loaded DLL, so the caller would get null rather than an exception.
                return (ConnectionFactory)Assembly.LoadFrom(path).CreateInstance("CylaLia.Connection.PF91.PF91ConnectionFactory");
            }
            else if (pfDBVersion > 2.9)
            {
                if (pfDBVersion >= 3.75 && APIVersion == 2)
                {
                    path = Path.Combine(path, "CylaLia.Connection.PF93.dll");
                }
                else if (pfDBVersion >= 3.05)
                {
                    path = Path.Combine(path, "CylaLia.Connection.PF92_v2.dll");
                }
                else
                {
                    path = Path.Combine(path, "CylaLia.Connection.PF92.dll");
                }
                return _connectionFactory = (ConnectionFactory)Assembly.LoadFrom(path).CreateInstance("CylaLia.Connection.PF92.PF92ConnectionFactory");
            }
            else
            {
                if (APIVersion == 2)
                {
                    path = Path.Combine(path, "CylaLia.Connection.PF93.dll");
                    return _connectionFactory = (ConnectionFactory)Assembly.LoadFrom(path).CreateInstance("CylaLia.Connection.PF92.PF92ConnectionFactory");
                }
                if (APIVersion == 1)
                {
                    path = Path.Combine(path, "CylaLia.Connection.PF92.dll");
                    return _connectionFactory = (ConnectionFactory)Assembly.LoadFrom(path).CreateInstance("CylaLia.Connection.PF92.PF92ConnectionFactory");
                }
                if (APIVersion == 0)
                {
                    path = Path.Combine(path, "CylaLia.Connection.PF91.dll");
                    return (ConnectionFactory)Assembly.LoadFrom(path).CreateInstance("CylaLia.Connection.PF91.PF91ConnectionFactory");
                }
            }
            // Reached only when the version is not above 2.9 or below it and positive, and
            // APIVersion is none of 0, 1 or 2, for example -1.
            return new SAPConnectionFactory();
        }
    }
}
