/*
 * A custom exception that adds nothing of its own and only passes an optional message and inner
 * exception to Exception.
 */
namespace CylaLia.ServiceManager.Core
{
    using System;

    public class SapException : Exception
    {
        public SapException() { }
        public SapException(string msg) : base(msg) { }
        public SapException(string msg, Exception ex) : base(msg, ex) { }
    }


}
