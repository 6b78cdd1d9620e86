/*
 * Keeps one process-wide registry of debug sessions keyed by token, held in a static dictionary
 * that the static constructor creates. AddsDebugSession registers a session or replaces an
 * existing one under the same token. RemovesDebugSession drops it, and the other methods look it
 * up by token.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.Core.Diagnostics
{
    public class DiagnosticManager
    {
        /// <summary>
        /// Dictionary: Token, DebugSession
        /// </summary>

        private static Dictionary<string, DebugSession> ActiveSessions;


        static DiagnosticManager()
        {
            ActiveSessions = new Dictionary<string, DebugSession>();
        }

		[Log]
        public static bool IsDebugSessionActive(string Token)
        {
            try
            {
                // A token that is registered but whose session is not Collecting returns false,
                // the same as an unknown token.
                return ActiveSessions.ContainsKey(Token) && ActiveSessions[Token].Status==DebugStatus.Collecting;
            }
            catch
            {
				throw;
            }
        }

		[Log]
		public static void AddsDebugSession(string token,DebugSession session)
		{
			try
			{
				if (ActiveSessions.ContainsKey(token))
				{
					ActiveSessions[token] = session;
				}
				else
				{
					ActiveSessions.Add(token, session);
				}
			}
			catch
			{
				throw;
			}
		}

		[Log]
		public static void RemovesDebugSession(string token)
		{
			try
			{
				if (ActiveSessions.ContainsKey(token))
				{
					ActiveSessions.Remove(token);
				}
			}
			catch
			{
				throw;
			}
		}

		[Log]
		public static DebugSession GetDebugSession(string token)
		{
			try
			{
				// An unknown token yields null instead of throwing.
				return ActiveSessions.ContainsKey(token) ? ActiveSessions[token] : null;
			}
			catch
			{
                throw;
			}
		}

	}
}
