/*
 * Keeps one static SLD server string; later calls replace it only while it is still null or empty.
 */
using System;

namespace CylaLia.Core
{
    public class Constaints
    {
        public static string CachedSLDServer { get; private set; }
        public static void TrySetCachedSLDServer(string sldServer)
        {
            if (String.IsNullOrEmpty(CachedSLDServer))
            {
                CachedSLDServer = sldServer;
            }
        }
    }
}
