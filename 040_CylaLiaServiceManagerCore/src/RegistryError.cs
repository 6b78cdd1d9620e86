/*
 * A custom exception that only forwards to Exception; its third constructor takes the inner
 * exception first and the message second.
 */
namespace CylaLia.ServiceManager.Core
{
    using System;

    public class RegistryError : Exception
    {
        public RegistryError() { }

        public RegistryError(string msg) : base(msg) { }

        public RegistryError(Exception ex, string msg) : base(msg, ex) { }
    }
}
