/*
 * Keeps one WMSSession and one last-activity time per token, with one lock guarding both maps.
 * Creating or reading a session stamps the current UTC time, so idle expiry is sliding.
 * FreeUnusedWMSSession drops the entries whose stamp is older than the given limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace CylaLia.Base.Session
{
    public class SessionManager
    {     
        private Dictionary<string, WMSSession> _sessions= new Dictionary<string, WMSSession>();
        private Dictionary<string, DateTime> _activityCounters = new Dictionary<string, DateTime>();
        private object _lock = new object();     

        public WMSSession CreateSession(string token)
        {
            lock (_lock)
            {
                // A token that already exists is overwritten with a fresh, empty session.
                _sessions[token] = new WMSSession();              
                _activityCounters[token] = DateTime.UtcNow;
                return _sessions[token];
            }
           
        }

        public void RemoveSession(string token)
        {
            lock (_lock)
            {
                if (_sessions.ContainsKey(token))
                {
                    _sessions.Remove(token);
                    _activityCounters.Remove(token);
                }
            }
        }

        public WMSSession Get(string token)
        {
            lock (_lock)
            {
                // A null or empty token returns null without touching the maps; reading a known
                // token resets its idle clock.
                if (string.IsNullOrEmpty(token))
                    return null;
                
                if (_sessions.ContainsKey(token))
                {
                    _activityCounters[token] = DateTime.UtcNow;
                    return _sessions[token];                    
                }
                return null;
            }
        }                
        
        public void FreeUnusedWMSSession(int maxIdleTime)
        {
            lock (_lock)
            {                
                List<string> itemsToRemove = new List<string>();
                DateTime currentTime = DateTime.UtcNow;
                // Keys are collected first because removing from a dictionary while enumerating it
                // throws. Example: with maxIdleTime 30, a session last touched 31 minutes ago is
                // removed, while one touched 30 minutes ago stays.
                foreach (var item in _activityCounters)
                {                    
                    if ((currentTime - item.Value).TotalMinutes > maxIdleTime)
                        itemsToRemove.Add(item.Key);                    
                }
                foreach (var key in itemsToRemove)
                {
                    var ss = Get(key);
                    // RemoveSession takes the same lock again; this works because a C# lock is
                    // re-entrant on the same thread.
                    RemoveSession(key);                    
                }
                Console.WriteLine("Released {0} sessions", itemsToRemove.Count);
            }
        }

        private string GenerateToken()
        {
            byte[] binaryDate = BitConverter.GetBytes(DateTime.UtcNow.ToBinary());
            byte[] guidArray = Guid.NewGuid().ToByteArray();

            return Convert.ToBase64String(binaryDate.Concat(guidArray).ToArray());
         
        }
    }
}
