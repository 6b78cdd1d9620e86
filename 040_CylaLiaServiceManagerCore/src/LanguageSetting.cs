/*
 * A custom exception that only forwards to Exception; its third constructor takes the inner
 * exception first and the message second.
 */
namespace CylaLia.ServiceManager.Core
{
    using System;

    public class LanguageSetting : Exception
    {

        public LanguageSetting() { }
        public LanguageSetting(string msg) : base(msg) { }
        public LanguageSetting(Exception ex, string msg) : base(msg, ex) { }

    }
}
