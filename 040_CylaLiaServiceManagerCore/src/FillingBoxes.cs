/*
 * A custom exception that adds nothing of its own and only passes an optional message and inner
 * exception to Exception.
 */
namespace CylaLia.ServiceManager.Core
{
    using System;

    public class FillingBoxes : Exception
    {
        public FillingBoxes() { }
        public FillingBoxes(string msg) : base(msg) { }
        public FillingBoxes(string msg, Exception ex) : base(msg, ex) { }
    }

}
