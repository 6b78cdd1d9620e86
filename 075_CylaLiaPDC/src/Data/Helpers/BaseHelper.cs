/*
 * Walks InnerException links and returns the innermost message, or an empty string for null.
 * Example: A wrapping B wrapping C returns C's message.
 */
using System;

namespace CylaLia.PDC.Data.Helpers
{
    public static class BaseHelper
    {
        public static string GetRootMessageFromException(Exception exc)
        {
            if (exc == null) { return string.Empty; }
            if (exc.InnerException == null)
            {
                return exc.Message;
            }
            return GetRootMessageFromException(exc.InnerException);
        }
    }
}
