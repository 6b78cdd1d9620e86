using System;
using System.Web.Http.SelfHost;

namespace CylaLia.Hosts
{
    /// <summary>
    /// Opens a self-hosted Web API server under Mono (linked into each host). Mono's channel listener at times
    /// answers the self-host's first BeginAcceptChannel with null: its accept ends on a pool thread before the call
    /// returns and clears the result it hands back. That faults the open task, though the listener's own callback
    /// goes on to accept and serve; so that one fault is let pass and any other is thrown.
    /// </summary>
    internal static class SelfHostOpen
    {
        public static void Open(HttpSelfHostServer server)
        {
            try
            {
                server.OpenAsync().Wait();
            }
            catch (AggregateException e) when (e.InnerException is NullReferenceException n && n.TargetSite?.Name == "BeginAcceptChannel")
            {
            }
        }
    }
}
