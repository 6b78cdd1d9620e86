/*
 * Wraps a SignalR hub connection for a labels service. Connect must run first: it builds the
 * connection and hub proxy, then waits until the connection is up. Each public call checks
 * IsConnected and does nothing when the connection is absent or not connected, except GetDevices,
 * which returns an empty list. Disconnect stops and disposes the connection, and Connect can then
 * build a new one.
 */
using CylaLia.LabelsService.LabelsClientAPI.Models;
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace CylaLia.LabelsService.LabelsClientAPI
{
    public class LabelsConnector
    {
        private IHubProxy stockTickerHubProxy;
        private HubConnection hubConnection;

        private string _address;
        public string Address { get { return _address; } set { _address = value; } }

        private string _hubName;
        public string HubName { get { return _hubName; } set { _hubName = value; } }

        private TimeSpan _timeout;
        public TimeSpan Timeout { get { return _timeout; } set { _timeout = value; } }

        /// <summary>
        /// False before Connect, after Disconnect, and in any state other than Connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (hubConnection == null)
                    return false;
                if (hubConnection.State == ConnectionState.Connected)
                    return true;
                return false;
            }
        }

        public LabelsConnector(string address, string hubName = "LabelHub")
        {
            _address = address;
            _hubName = hubName;
            // Connect throws once this time has passed without a connection; the default is 60
            // seconds.
            _timeout = TimeSpan.FromSeconds(60);
        }

        public async Task<List<PrinterDefinition>> GetDevices()
        {
            // The hub call blocks on Result, so it runs on the thread pool. An empty list means
            // either no printers or no connection.
            return await Task.Run(() =>
            {
                if (IsConnected)
                    return stockTickerHubProxy.Invoke<List<PrinterDefinition>>("GetDevices").Result;

                return new List<PrinterDefinition>();
            });
        }

        public bool Connect()
        {
            Address = Address.StartsWith("http", StringComparison.CurrentCultureIgnoreCase) ? Address : "http://" + Address;
            hubConnection = new HubConnection(Address);
            // SignalR only registers hub proxies created before Start.
            stockTickerHubProxy = hubConnection.CreateHubProxy(_hubName);
            // Start is not awaited; the loop below polls the connection state instead. The
            // certificate is accepted only when there are no SSL policy errors.
            hubConnection.Start(new CustomHttpClient((sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None));

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            // Busy-waits without sleeping. It returns false if the connection falls back to
            // Disconnected and throws once Timeout has passed.
            while (hubConnection.State != ConnectionState.Connected)
            {
                if (hubConnection.State == ConnectionState.Disconnected)
                {
                    return false;
                }
                if (stopWatch.Elapsed > _timeout)
                {
                    stopWatch.Stop();
                    throw new Exception("Connection timeout");
                }
            }
            stopWatch.Stop();
            return true;
        }

        public void Print(string printerId, List<string> report, List<string> runParameters)
        {
            // The Invoke task is not awaited, so this returns before the hub has handled the call.
            if (IsConnected)
                stockTickerHubProxy.Invoke("Print", printerId, report, runParameters);
        }

        public void NotificatifyOfTemplateChanges(List<string> templateIds)
        {
            if(IsConnected)
                stockTickerHubProxy.Invoke("NotificatifyOfTemplateChanges", templateIds);
        }

        public void NotifyOfFilesToPrint(string printerId, List<string> files)
        {
           if(IsConnected)
                stockTickerHubProxy.Invoke("NotifyOfFilesToPrint", printerId,files);
        }

        public void NotifyToPrintPDF(string printerId,string host, string fileName)
        {
            if(IsConnected)
                stockTickerHubProxy.Invoke("NotifyToPrintPDF", printerId, host,fileName);
        }

        public void Disconnect()
        {
            // Stop is called only on a live connection, but the connection is always disposed and
            // cleared so that IsConnected reports false.
            if (hubConnection != null)
            {
                if (hubConnection.State == ConnectionState.Connected)
                {
                    hubConnection.Stop();
                }
                hubConnection.Dispose();
                hubConnection = null;
            }
        }
    }
}
