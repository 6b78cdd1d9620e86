/*
 * Polls a serial-port RFID reader. Initialize checks that the named port exists and copies the
 * serial and timer settings into a new SerialPort and Timer. Start opens the port and starts the
 * timer, whose Elapsed handler writes a fixed command line. The DataReceived handler collects the
 * replies and raises BarcodeReaded with the text between '[' and ']'. The port, timer and
 * pendingData buffer are shared by these handlers and by Start and Stop, and Initialize must run
 * first because port and timer stay null until then.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Timers;
using CylaLia.RFIDBase;
using NLog;
using Timer = System.Timers.Timer;

namespace NorlaBex
{
    [RFIDInfo("CT_IFRF100", RFIDComponentFullName = "IFRF100", RFIDMnufacturer = "Example Devices Ltd.")]
    public class IFRF100 : IRFIDCustomReader
    {
        private SerialPort port { get; set; }
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Polling timer; its Interval is the "Time interval" parameter, taken as milliseconds by
        /// System.Timers.Timer.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Holds an unfinished reply, from its last '[' onward, between DataReceived events; Start
        /// clears it so a fragment from an earlier session is not joined to new data.
        /// </summary>
        private string pendingData = string.Empty;

        public CustomRFIDSettings CurrentSettings { get; set; }

        /// <summary>
        /// These names are the exact, case-sensitive keys the get* helpers look up, so a name that
        /// differs makes Initialize throw KeyNotFoundException.
        /// </summary>
        public CustomRFIDSettings GetDefaultSettings()
        {
            return new CustomRFIDSettings()
            {
                Parameters =
                {
                    new CustomRFIDSetting()
                    {
                        Name = "Port",
                        Scope = SettingScope.Global,
                        Value = "COM5"
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Parity",
                        Scope = SettingScope.Global,
                        Value = Parity.None.ToString()
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Baud rate",
                        Scope = SettingScope.Global,
                        Value = "115200"
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Handshake",
                        Scope = SettingScope.Global,
                        Value = Handshake.None.ToString()
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Data bits",
                        Scope = SettingScope.Global,
                        Value = "8"
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Stop bits",
                        Scope = SettingScope.Global,
                        Value = "1"
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Time interval",
                        Scope = SettingScope.Global,
                        Value = "5999"
                    }
                }
            };
        }

        /// <summary>
        /// Each get* helper takes the first parameter with its name, throws KeyNotFoundException
        /// when none exists, and parses Value, so malformed text surfaces as the exception from
        /// Int32.Parse or Enum.Parse.
        /// </summary>
        private string getPort(CustomRFIDSettings settings)
        {
            var param = settings.Parameters.FirstOrDefault(p => p.Name == "Port");
            if (param==null)
	        {
                 throw new KeyNotFoundException();
            }
            return param.Value;
        }

        private Parity getparity(CustomRFIDSettings settings)
        {
            var param = settings.Parameters.FirstOrDefault(p => p.Name == "Parity");
            if (param == null)
            {
                throw new KeyNotFoundException();
            }
            return (Parity)Enum.Parse(typeof(Parity), param.Value);
        }

        private int getBaudRate(CustomRFIDSettings settings)
        {
            var param = settings.Parameters.FirstOrDefault(p => p.Name == "Baud rate");
            if (param == null)
            {
                throw new KeyNotFoundException();
            }
            return Int32.Parse(param.Value);
        }

        private Handshake getHandshake(CustomRFIDSettings settings)
        {
            var param = settings.Parameters.FirstOrDefault(p => p.Name == "Handshake");
            if (param == null)
            {
                throw new KeyNotFoundException();
            }
            return (Handshake)Enum.Parse(typeof(Handshake), param.Value);
        }

        private int getDataBits(CustomRFIDSettings settings)
        {
            var param = settings.Parameters.FirstOrDefault(p => p.Name == "Data bits");
            if (param == null)
            {
                throw new KeyNotFoundException();
            }
            return Int32.Parse(param.Value);
        }

        private int getTimeInterval(CustomRFIDSettings settings)
        {
            var param = settings.Parameters.FirstOrDefault(p => p.Name == "Time interval");
            if (param == null)
            {
                throw new KeyNotFoundException();
            }
            return Int32.Parse(param.Value);
        }

        private StopBits getStopBits(CustomRFIDSettings settings)
        {
            var param = settings.Parameters.FirstOrDefault(p => p.Name == "Stop bits");
            if (param == null)
            {
                throw new KeyNotFoundException();
            }
            return (StopBits)Enum.Parse(typeof(StopBits), param.Value);
        }

        /// <summary>
        /// Takes effect only when the port exists and is closed; before Initialize or while reading
        /// after Start the call returns without changing anything.
        /// </summary>
        public void ChangeSettings(CustomRFIDSettings settings)
        {
            if (port != null && !port.IsOpen)
            {
                port.PortName = getPort(settings);
                port.Parity = getparity(settings);
                port.BaudRate = getBaudRate(settings);
                port.Handshake = getHandshake(settings);
                port.DataBits = getDataBits(settings);
                port.StopBits = getStopBits(settings);
                int time = getTimeInterval(settings);
                // Checked after the port properties are already assigned, so a bad interval throws
                // with the serial settings changed and the timer interval unchanged.
                if (time<=0)
                {
                    throw new Exception("Time interval parameter must be number and must be more than 0");
                }
                timer.Interval = time;
            }
        }

        public event RFIDReaded BarcodeReaded;

        /// <summary>
        /// Throws when the named port is not in SerialPort.GetPortNames(); on success it configures
        /// the port and timer and attaches both handlers, but leaves the port closed and the timer
        /// stopped.
        /// </summary>
        public void Initialize(CustomRFIDSettings settings)
        {
            string[] ports = SerialPort.GetPortNames();
            string target_port = getPort(settings);
            if (target_port!=null)
            {
                if (ports.Contains(target_port))
                {
                    SerialPort currentOpenPort = new SerialPort(getPort(settings));
                    if (currentOpenPort.IsOpen)
                    {
                        throw new Exception("Selected port is already used");
                    }
                    CurrentSettings = settings;
                    port = new SerialPort(getPort(settings));
                    // Opening and closing at once makes SerialPort.Open throw here if the port
                    // cannot be opened, before the timer exists or any handler is attached.
                    port.Open();
                    port.Close();
                    port.Parity = getparity(settings);
                    port.BaudRate = getBaudRate(settings);
                    port.Handshake = getHandshake(settings);
                    port.DataBits = getDataBits(settings);
                    port.StopBits = getStopBits(settings);
                    timer= new Timer();
                    var param = CurrentSettings.Parameters.FirstOrDefault(p => p.Name == "Time interval");
                    if (param == null)
                    {
                        throw new Exception("Time interval parameter is missing");
                    }
                    int time = 0;
                    // TryParse leaves 0 for text such as "abc", so it fails the check below the
                    // same as zero or a negative number.
                    int.TryParse(param.Value, out time);
                    if (time<=0)
                    {
                        throw new Exception("Time interval parameter must be number and must be more than 0");
                    }
                    timer.Interval = time;
                    // Handlers are attached once here; Start and Stop only open, close, start and
                    // stop, so repeated cycles do not add them again.
                    port.DataReceived += DataReceivedHandler;
                    timer.Elapsed += Timer_Elapsed;
                }
                else
                {
                    throw new Exception("Selected port is not found");
                }
            }
            
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread and can arrive after Stop, so the write is
            // skipped while the port is closed.
            if(port.IsOpen)
                port.WriteLine("0109000304A0010000");
        }


        /// <summary>
        /// SerialPort raises this on a secondary thread, so exceptions are logged here instead of
        /// escaping from that thread.
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (port.IsOpen)
                {
                    // ReadExisting returns only what has arrived so far, so an unfinished reply
                    // is kept from its '[' and joined with the next event's data.
                    var serialData = pendingData + port.ReadExisting();
                    // Example: a chunk "xx[12" has no ']' after the '[' at index 2, so "[12" is
                    // kept and nothing is raised; the next chunk "34]" makes serialData "[1234]",
                    // pendingData becomes empty and "1234" is raised.
                    int open = serialData.LastIndexOf('[');
                    pendingData = open >= 0 && serialData.IndexOf(']', open) < 0 ? serialData.Substring(open) : string.Empty;
                    if(pendingData.Length == 0 && serialData.Contains('[')&&serialData.Contains(']'))
                    {
                        // Splitting "[1234]" on both brackets gives "", "1234", "", so element 1
                        // is the text of the first pair; later pairs in the same data are dropped.
                        string code = serialData.Split('[', ']')[1];
                        BarcodeReaded?.Invoke(this, new RFIDEventArgs(code));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, $"RFID100 Reader Exception: {ex.Message}", ex);
            }
        }

        public bool Start()
        {
            pendingData = string.Empty;
            // Open throws if the port is already open.
            port.Open();
            timer.Start();
            return true;
        }

        public void Stop()
        {
            // The timer stops before the port closes, so no new tick tries to write; a tick
            // already under way is caught by the IsOpen check in Timer_Elapsed.
            timer.Stop();
            port.Close();
            
        }
    }
}
