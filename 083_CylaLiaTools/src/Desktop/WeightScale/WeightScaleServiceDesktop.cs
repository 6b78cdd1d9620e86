/*
 * SignalR client for a weight hub. The constructor connects to "WeightHub" at the address in
 * WeightScaleSettings, and hub pushes named sendWeight and sendStableWeight are forwarded to the
 * matching events. Each command checks Connected, invokes a hub method with the configured scale
 * id, and logs exceptions instead of throwing them. Connected is set only from Connect's result in
 * the constructor.
 */
using CylaLia.Tools.Common.WeightScale;
using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CylaLia.Tools.Desktop.WeightScale
{
    public class WeightScaleServiceDesktop : IWeightScaleService
    {
        private NLog.Logger _log = NLog.LogManager.GetLogger("WeightScaleServiceDesktop");

        public event WeightMeasurmentReaded WeightReaded;

        public event WeightMeasurmentReaded WeightStableReaded;

        /// <summary>
        /// Disconnect does not clear this flag, so it reflects the outcome of the constructor's
        /// connect attempt.
        /// </summary>
        public bool Connected { get; set; }

        private IHubProxy _hubProxy;

        private HubConnection _hubConnection;

        /// <summary>
        /// Construction blocks until the hub reports connected or disconnected, or until 10 seconds
        /// pass.
        /// </summary>
        public WeightScaleServiceDesktop()
        {
            Connected = Connect();
        }

        private bool Connect()
        {
            try
            {
                string serviceAdress = CylaLia.Tools.Common.WeightScale.WeightScaleSettings.Manager.ServiceAdressIP;
                serviceAdress = serviceAdress.StartsWith("http", StringComparison.InvariantCultureIgnoreCase) ?
                    serviceAdress : "http://" + serviceAdress;
                _hubConnection = new HubConnection(serviceAdress);
                _hubProxy = _hubConnection.CreateHubProxy("WeightHub");

                // The proxy and its handlers are registered before Start, as the SignalR client
                // requires.
                _hubProxy.On<string, CylaLia.Gateway.Plugin.Interfaces.Models.Weight.WeightMeasurement>("sendWeight", (scaleID, receivedData) =>
                {
                    this.OnWeightDataReceived(scaleID, receivedData);
                });

                _hubProxy.On<string, CylaLia.Gateway.Plugin.Interfaces.Models.Weight.WeightMeasurement>("sendStableWeight", (scaleID, receivedData) =>
                {
                    this.OnGetStabileWeight(scaleID, receivedData);
                });

                _hubConnection.Start();

                Stopwatch timeoutwatcher = new Stopwatch();
                timeoutwatcher.Start();

                // This loop polls State without sleeping. It returns false on Disconnected, and
                // after 10 seconds it throws; the catch below turns that into false.
                while (_hubConnection.State != ConnectionState.Connected)
                {
                    if (_hubConnection.State == ConnectionState.Disconnected)
                        return false;

                    if (timeoutwatcher.Elapsed > TimeSpan.FromSeconds(10))
                    {
                        timeoutwatcher.Stop();
                        throw new Exception("Connection timeout");
                    }
                }
                timeoutwatcher.Stop();

                return true;
            }
            catch (Exception e)
            {
                _log.Error(e);
                return false;
            }
        }

        private void OnWeightDataReceived(string scaleID, WeightMeasurement receivedData)
        {
            if (WeightReaded != null)
            {
                WeightReaded(scaleID, receivedData);
            }
        }

        private void OnGetStabileWeight(string scaleID, WeightMeasurement receivedData)
        {
            if (WeightStableReaded != null)
            {
                WeightStableReaded(scaleID, receivedData);
            }
        }


        /// <summary>
        /// Stop runs only when the connection is up, but Dispose and clearing the field happen in
        /// either state. _hubProxy and Connected are left unchanged.
        /// </summary>
        public void Disconnect()
        {
            if (_hubConnection != null)
            {
                if (_hubConnection.State == ConnectionState.Connected)
                    _hubConnection.Stop();

                _hubConnection.Dispose();
                _hubConnection = null;
            }
        }

        /// <summary>
        /// .Result blocks until the hub replies. A failure is logged and yields an empty list, and
        /// a null reply is also mapped to an empty list.
        /// </summary>
        public List<WeightDefinition> GetDevices()
        {
            List<WeightDefinition> devices = new List<WeightDefinition>();
            try
            {
                if (Connected)
                {
                    devices = _hubProxy.Invoke<List<WeightDefinition>>("GetDevices").Result;
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
            return devices ?? new List<WeightDefinition>();
        }

        /// <summary>
        /// The invoke task is neither awaited nor read, so the method returns at once and any reply
        /// value is dropped. Only exceptions thrown before the task is returned reach the catch.
        /// </summary>
        public void GetStableWeight()
        {
            try
            {
                if (Connected)
                {
                    _hubProxy.Invoke<WeightMeasurement>("GetWeight", new object[] { WeightScaleSettings.Manager.WeightScaleId });
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
            return;
        }

        /// <summary>
        /// This sends a fire-and-forget control instruction, as Zero, StartRead and StopRead also
        /// do. Failures of the returned task are not observed here.
        /// </summary>
        public void Tare()
        {
            try
            {
                if (Connected)
                {
                    _hubProxy.Invoke("SendControlInstruction", new object[] { WeightScaleSettings.Manager.WeightScaleId, ControlInstructions.Tare });
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        public void Zero()
        {
            try
            {
                if (Connected)
                {
                    _hubProxy.Invoke("SendControlInstruction", new object[] { WeightScaleSettings.Manager.WeightScaleId, ControlInstructions.Zero });
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        /// <summary>
        /// This sends the StartContinous instruction; StopRead sends StopContinous for the same
        /// scale id.
        /// </summary>
        public void StartRead()
        {
            try
            {
                if (Connected)
                {
                    _hubProxy.Invoke("SendControlInstruction", new object[] { WeightScaleSettings.Manager.WeightScaleId, ControlInstructions.StartContinous });
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        public void StopRead()
        {
            try
            {
                if (Connected)
                {
                    _hubProxy.Invoke("SendControlInstruction", new object[] { WeightScaleSettings.Manager.WeightScaleId, ControlInstructions.StopContinous });
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }
    }
}
