/*
 * Base for scales on a serial port. SetPort stores the line settings and calls Connect, which
 * releases any previous port and opens a new one with 5-second read and write timeouts. Connect
 * subscribes the error handler, and also the DataReceived handler unless a subclass turns
 * CollectsRepliesOnDataReceived off. That handler gathers text in a shared buffer until
 * CheckIfDataFinishDownloading accepts the latest fragment. It then publishes the whole reply in
 * DataReceived, raises the internal ContinuesReading event, clears the buffer and sets
 * CommandExecuted. Command code writes to Port and then spins in WaitForCommandExecutionOrTimeout
 * until that flag or ErrorOccured is set.
 */
using CylaLia.Scales.Events;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace CylaLia.Scales
{
    public abstract class BaseSerialPortScale : BaseScale
    {
        #region Referneces

        private SerialPort _connectionPort;
        /// <summary>
        /// Holds fragments across DataReceived calls. It is cleared only after a complete reply, so
        /// a partial reply stays here until its ending arrives.
        /// </summary>
        private StringBuilder _dataBuffer = new StringBuilder();

        #endregion Referneces

        #region Methods

        /// <summary>
        /// The properties are set first because Connect builds the port from them.
        /// </summary>
        protected void SetPort(string comPort, int baudRate, Parity parity, StopBits stopBits, int dataBits)
        {
            ComPort = comPort;
            BaudRate = baudRate;
            Parity = parity;
            StopBits = stopBits;
            DataBits = dataBits;
            Connect();
        }

        protected void Connect()
        {
            DisposeSerialPort();
            _connectionPort = new SerialPort(ComPort, BaudRate, Parity, DataBits, StopBits);
            _connectionPort.ErrorReceived += new SerialErrorReceivedEventHandler(_connectionPort_ErrorReceived);
            if (CollectsRepliesOnDataReceived)
                _connectionPort.DataReceived += new SerialDataReceivedEventHandler(_connectionPort_DataReceived);
            _connectionPort.ReadTimeout = 5000;
            _connectionPort.WriteTimeout = 5000;
            try
            {
                // An open failure is logged and flagged through ErrorOccured instead of being
                // thrown. The unopened port stays assigned, so later Port.IsOpen checks return
                // false.
                _connectionPort.Open();
            }
            catch (Exception ex)
            {
                Log.Error("Error on port setting", ex);
                ErrorOccured = true;
            }
            CommandExecuted = false;
        }

        /// <summary>
        /// True when commands wait on the replies that the DataReceived handler collects. A scale
        /// that reads its replies itself with Port.Read returns false, so the handler does not take
        /// those bytes first.
        /// </summary>
        protected virtual bool CollectsRepliesOnDataReceived
        {
            get { return true; }
        }

        /// <summary>
        /// Connects with the current property values when no port exists yet. Once a port is
        /// assigned, even one that failed to open, it is returned as is.
        /// </summary>
        public SerialPort Port
        {
            get
            {
                if (_connectionPort == null)
                {
                    SetPort(ComPort, BaudRate, Parity, StopBits, DataBits);
                }
                return _connectionPort;
            }
        }

        public string ComPort { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public int DataBits { get; set; }

        #endregion Methods

        #region Errors

        private void _connectionPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            ErrorOccured = true;
            Log.Error("Error on serial port: {0}", e.EventType);
        }

        /// <summary>
        /// Runs on the port's event thread. With a subclass that completes on a trailing LF, a
        /// reply arriving as "SI ...\r" and then "\n" is buffered by the first call and completed
        /// by the second, whose fragment ends in LF.
        /// </summary>
        private void _connectionPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string newData = _connectionPort.ReadExisting();
            _dataBuffer.Append(newData);
            Log.Debug("Data received: {0}", newData);
            if (CheckIfDataFinishDownloading(newData))
            {
                // DataReceived is assigned and ContinuesReading raised before CommandExecuted
                // turns true, so subscribers have run by the time a waiting command resumes.
                DataReceived = _dataBuffer.ToString();
                OnContinuesReading(this, new ScaleReadingEventArgs()
                {
                    ScaleReadingAsString = _dataBuffer.ToString()
                });
                _dataBuffer.Length = 0;
                CommandExecuted = true;
            }
        }

        #endregion Errors

        #region Events
        /// <summary>
        /// Raised for every complete reply, whether or not PauseEvents is set. Derived scales
        /// subscribe here to turn replies into weights.
        /// </summary>
        internal event EventHandler<ScaleReadingEventArgs> ContinuesReading;

        protected void OnContinuesReading(object sender, ScaleReadingEventArgs e)
        {
            if (ContinuesReading != null)
            {
                EventHandler<ScaleReadingEventArgs> continuesReading = ContinuesReading;
                if (continuesReading != null)
                    continuesReading(sender, e);
            }
        }
        #endregion Events

        #region Validation

        /// <summary>
        /// blocking , waits for commandexecuted or error occured or timeout elapsed
        /// </summary>
        protected void WaitForCommandExecutionOrTimeout()
        {
            DateTime startTime = DateTime.Now;

            DateTime actualTime;

            // Polls without sleeping, with a fixed 15-second limit that does not use Timeout. It
            // does not clear CommandExecuted, so a flag still true from an earlier reply ends the
            // wait at once. Callers check the flags afterwards to tell completion from timeout.
            do
            {
                if (CommandExecuted || ErrorOccured)
                {
                    break;
                }
                actualTime = DateTime.Now;
            }
            while (actualTime.Subtract(startTime) < new TimeSpan(0, 0, 15));
        }

        #endregion Validation

        #region Other Methods

        /// <summary>
        /// Exceptions during close or dispose are swallowed so that teardown and reconnection carry
        /// on.
        /// </summary>
        private void DisposeSerialPort()
        {
            if (_connectionPort != null)
            {
                try
                {
                    _connectionPort.Close();
                    _connectionPort.ErrorReceived -= _connectionPort_ErrorReceived;
                    _connectionPort.Dispose();
                    _connectionPort = null;
                }
                catch
                {
                }
            }
        }

        #endregion Other Methods

        #region override methods

        public override void SetConfiguration(Dictionary<string, string> config)
        {
        }

        /// <summary>
        /// Releases the port regardless of the disposing flag.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            DisposeSerialPort();
        }

        protected override bool CheckIfDataFinishDownloading(string readData)
        {
            throw new NotImplementedException();
        }

        public override double GetStableWeight()
        {
            throw new NotImplementedException();
        }

        public override void Tare()
        {
            throw new NotImplementedException();
        }

        public override void Zeroing()
        {
            throw new NotImplementedException();
        }

        public override void EnableContinuesReading()
        {
            throw new NotImplementedException();
        }

        public override void DisableContinuesReading()
        {
            throw new NotImplementedException();
        }

        public override void TareValue()
        {
            throw new NotImplementedException();
        }


        #endregion override methods
    }
}
