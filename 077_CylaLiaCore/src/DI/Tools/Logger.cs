using System;
using System.Diagnostics;
using NLog;

namespace CylaLia.Core.DI.Tools
{
    /// <summary>
    /// Writes the installer's steps and failures, with the session token, to the "Setup" log.
    /// </summary>
    public static class Logger
    {
        private static readonly NLog.Logger _log = LogManager.GetLogger("Setup");

        public static void LogMethodCall(string Token)
        {
            var method = new StackFrame(1).GetMethod();
            _log.Debug("{0}.{1} (Token: {2})", method?.DeclaringType?.Name, method?.Name, Token);
        }

        public static void LogException(string Token, Exception ex)
        {
            _log.Error(ex, "Token: {0}", Token);
        }
    }
}
