/*
 * Creates scale objects for the one supported scale make, either from serial values that are
 * already parsed or from a settings dictionary keyed by the constants of the two settings panels.
 * The dictionary overload reads app settings when no dictionary is given. It registers the first
 * scale it builds in the RootWorkItem service collection, so later calls without settings reuse
 * that instance. IScaleSettingsControl describes the panels that produce those dictionaries, and
 * the two enums pick the scale make and the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using CylaLia.Scales.Radwag;
using OpenNETCF.IoC;


namespace CylaLia.Scales
{
    public static class ScaleFactory
    {
        /// <summary>
        /// Builds a RadwagSerialScale from values that are already parsed and never touches the
        /// service registry. A scaleType other than Radwag leaves scale null, so the call returns
        /// null.
        /// </summary>
        public static BaseScale GetScale(SupportedScales scaleType, string comPort, int baudRate, Parity parity, StopBits stopBits, int dataBits)
        {
            BaseSerialPortScale scale = null;
            switch (scaleType)
            {
                case SupportedScales.Radwag:
                    {
                        scale = new RadwagSerialScale(comPort, baudRate, parity, stopBits, dataBits);
                        break;
                    }
            }
            return scale;
        }
        public static BaseScale GetScale(SupportedScales scaleType, ConnectionInterface connectionInterface, Dictionary<string, string> settings)
        {
            // Once a scale is registered, every call without settings returns it and ignores
            // scaleType and connectionInterface. The first successful call fixes the registered
            // scale for the process.
            if(settings == null && RootWorkItem.Services.Contains<BaseScale>())
            {
                    return RootWorkItem.Services.Get<BaseScale>();
            }
            BaseScale scale = null;
            switch (scaleType)
            {
                case SupportedScales.Radwag:
                    {
                        switch (connectionInterface)
                        {
                            case ConnectionInterface.RS232:
                                {
                                    // Each value stays a string until the constructor call below
                                    // parses it.
                                    string comPort = "", baundRate = "", parity = "", dataBits = "", stopBits = "";
                                    if (settings == null)
                                    {
                                        // With no dictionary, each value is read from app settings
                                        // under the same key the serial panel uses.
                                        comPort = Tools.Utils.GetConfigAppSettingsValue(Radwag.Settings.RS232ScaleSettings.KeyScaleComPort);
                                        baundRate = Tools.Utils.GetConfigAppSettingsValue(Radwag.Settings.RS232ScaleSettings.KeyScaleBaudRate);
                                        parity = Tools.Utils.GetConfigAppSettingsValue(Radwag.Settings.RS232ScaleSettings.KeyScaleParity);
                                        dataBits = Tools.Utils.GetConfigAppSettingsValue(Radwag.Settings.RS232ScaleSettings.KeyScaleDataBits);
                                        stopBits = Tools.Utils.GetConfigAppSettingsValue(Radwag.Settings.RS232ScaleSettings.KeyScaleStopBits);
                                    }
                                    else
                                    {
                                        // The dictionary indexer throws KeyNotFoundException when
                                        // a key is missing.
                                        comPort = settings[Radwag.Settings.RS232ScaleSettings.KeyScaleComPort];
                                        baundRate = settings[Radwag.Settings.RS232ScaleSettings.KeyScaleBaudRate];
                                        parity = settings[Radwag.Settings.RS232ScaleSettings.KeyScaleParity];
                                        dataBits = settings[Radwag.Settings.RS232ScaleSettings.KeyScaleDataBits];
                                        stopBits = settings[Radwag.Settings.RS232ScaleSettings.KeyScaleStopBits];
                                    }
                                    // int.Parse throws FormatException on non-numeric text.
                                    // Enum.Parse ignores case, so "none" and "None" both give
                                    // Parity.None, and names stored by the serial panel, such as
                                    // "OnePointFive", parse directly.
                                    scale = new RadwagSerialScale2(comPort, int.Parse(baundRate),
                                    (Parity)Enum.Parse(typeof(Parity), parity, true),
                                    (StopBits)Enum.Parse(typeof(StopBits), stopBits, true),
                                    int.Parse(dataBits));
                                    break;
                                }
                            case ConnectionInterface.Tcp:
                                {
                                    // With no dictionary, one is built from the two app settings,
                                    // so SetConfiguration always receives a dictionary keyed like
                                    // the TCP panel's.
                                    scale = new RadwagTcpScale();
                                    if (settings == null)
                                    {
                                        string ipAddr = Tools.Utils.GetConfigAppSettingsValue(Radwag.Settings.TcpScaleSettings.KeyScaleIPAddress);
                                        string port = Tools.Utils.GetConfigAppSettingsValue(Radwag.Settings.TcpScaleSettings.KeyScaleIPPort);
                                        settings = new Dictionary<string, string>();
                                        settings[Radwag.Settings.TcpScaleSettings.KeyScaleIPAddress] = ipAddr;
                                        settings[Radwag.Settings.TcpScaleSettings.KeyScaleIPPort] = port;
                                    }
                                    (scale as RadwagTcpScale).SetConfiguration(settings);
                                    break;
                                }
                        }
                        break;
                    }
            }
            // Registering the scale here makes later calls without settings return this instance.
            if (!RootWorkItem.Services.Contains<BaseScale>())
            {
                RootWorkItem.Services.Add<BaseScale>(scale);
            }
            return scale;
        }
    }

    /// <summary>
    /// Contract for a settings panel. InitControl takes stored values, ScaleConfiguration returns
    /// the current ones under the keys listed in SettingsKeys, and ConnectionInterface names the
    /// GetScale branch those keys belong to.
    /// </summary>
    public interface IScaleSettingsControl
    { 
        void InitControl(Dictionary<string, string> settings);
        Dictionary<string, string> ScaleConfiguration();
        bool ValidateConfiguration();

        List<string> SettingsKeys { get; }
        ConnectionInterface ConnectionInterface { get; }
    }

    public enum SupportedScales 
    {
        Radwag
    }

    /// <summary>
    /// Chooses which branch of GetScale builds the scale and which Key constants it reads.
    /// </summary>
    public enum ConnectionInterface
    {
        RS232,
        Tcp
    }
}
