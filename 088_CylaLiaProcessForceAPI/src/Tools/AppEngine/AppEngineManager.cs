using System;
using System.Net.Http;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using Microsoft.AspNet.SignalR.Client;
using NLog;

namespace CylaLia.ProcessForce.API.Tools.AppEngine
{
    /// <summary>
    /// The add-on's link to the AppEngine: its address (the general setting U_AEAddress), a check that
    /// it answers, and the one event bus connection through which the add-on publishes and receives
    /// messages.
    /// </summary>
    public static class AppEngineManager
    {
        private static readonly Logger _log = LogManager.GetLogger("AppEngineLogger");
        private static readonly object _lock = new object();
        private static EventBusClient _eventBusClient;

        /// <summary>How long Initialize waits for the event bus to connect.</summary>
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);

        public static EventBusClient GetEventBusClient()
        {
            return _eventBusClient;
        }

        /// <summary>The AppEngine address set in the general settings, without a trailing slash.</summary>
        public static string GetAEAddress(string token)
        {
            string address = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AEAddress");
            return string.IsNullOrWhiteSpace(address) ? string.Empty : address.Trim().TrimEnd('/');
        }

        /// <summary>True when a valid AppEngine address is set.</summary>
        public static bool IsAEEnabled(string token)
        {
            return ValidateServiceAddress(GetAEAddress(token));
        }

        /// <summary>True while the event bus connection is up.</summary>
        public static bool IsIntegrationEnabled(string token)
        {
            var client = _eventBusClient;
            return client != null && client.State == ConnectionState.Connected;
        }

        /// <summary>
        /// Connects the event bus at the configured address; false when no valid address is set or the
        /// AppEngine does not answer.
        /// </summary>
        public static bool Initialize(string token)
        {
            lock (_lock)
            {
                if (IsIntegrationEnabled(token))
                    return true;

                string address = GetAEAddress(token);
                if (!ValidateServiceAddress(address) || !CheckConnection(address))
                    return false;

                var client = new EventBusClient(address);
                if (_eventBusClient != null)
                {
                    foreach (var subscription in _eventBusClient.Subscriptions)
                        client.Subscribe(subscription.Handler, subscription.SLDServer, subscription.ServerInstance, subscription.CompanySchema,
                            subscription.EventType, subscription.ContentType, subscription.ContentSubtype, subscription.ActionType,
                            subscription.PublisherApp, subscription.Publisher);
                }
                try
                {
                    client.InitConnection().Wait(ConnectTimeout);
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "AppEngineManager.Initialize: the event bus at " + address + " did not connect");
                    return false;
                }
                _eventBusClient = client;
                return client.State == ConnectionState.Connected;
            }
        }

        /// <summary>Receives the messages of the event bus (kept across reconnections).</summary>
        public static void Subscribe(Handler handler)
        {
            _eventBusClient?.Subscribe(handler);
        }

        /// <summary>
        /// Publishes a message about the company of the token; nothing is sent while the event bus is
        /// not initialized.
        /// </summary>
        public static void Publish(string token, string body, string eventType = "*", string contentType = "*", string contentSubtype = "*", string actionType = "*")
        {
            var client = _eventBusClient;
            if (client == null)
                return;

            string server = "*", database = "*", user = "*";
            try
            {
                var company = ConnectionHolder.GetCompany(token);
                if (company != null)
                {
                    server = company.Server;
                    database = company.CompanyDB;
                    user = company.UserName;
                }
            }
            catch (Exception ex)
            {
                _log.Warn(ex, "AppEngineManager.Publish: no company for the token; the message names none");
            }
            client.Publish(body, server, database, eventType, contentType, contentSubtype, actionType, "ProcessForce", user);
        }

        /// <summary>True when the AppEngine at the address answers.</summary>
        public static bool CheckConnection(string serviceAddress)
        {
            if (!ValidateServiceAddress(serviceAddress))
                return false;
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                {
                    return client.GetAsync(serviceAddress).Result.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                _log.Info("AppEngineManager.CheckConnection(" + serviceAddress + "): " + ex.GetBaseException().Message);
                return false;
            }
        }

        /// <summary>True for an absolute http or https address.</summary>
        public static bool ValidateServiceAddress(string serviceAddress)
        {
            Uri uri;
            return !string.IsNullOrWhiteSpace(serviceAddress)
                && Uri.TryCreate(serviceAddress.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
