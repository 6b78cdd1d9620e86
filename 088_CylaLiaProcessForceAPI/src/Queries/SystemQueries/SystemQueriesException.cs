using System;

namespace CylaLia.ProcessForce.API.Exceptions
{
    /// <summary>
    /// A failed system query (BaseSystemQueries), with the original error's message.
    /// </summary>
    [Serializable]
    public class SystemQueriesException : Exception
    {
        public SystemQueriesException(string message) : base(message) { }
    }
}
