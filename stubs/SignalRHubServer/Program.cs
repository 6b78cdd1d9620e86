// Start of the hub stand-in on its own: SignalRHubServer.exe [address] serves the EventBus hub (default address
// http://127.0.0.1:8090/).
using System;
using System.Threading;

namespace SignalRHubServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
            using (var server = new HubServer(address).MapHub("EventBus", new EventBusHub()))
            {
                server.Start();
                Console.WriteLine("Hubs EventBus listening at {0}", server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
