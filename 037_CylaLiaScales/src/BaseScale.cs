/*
 * Abstract base for scale drivers. It holds the status flags and reply text that derived classes
 * set while talking to a scale, a logger created on first use, and the public reading, tare and
 * error events. The protected On* helpers raise those events unless PauseEvents is true; in that
 * case the notification is dropped, not queued. Dispose() forwards to the abstract Dispose(bool)
 * with true, and derived classes supply the device commands.
 */
using CylaLia.Scales.Events;
using NLog;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace CylaLia.Scales
{
    public abstract class BaseScale : IDisposable
    {
        #region Private Members

        private Logger _log;

        #endregion Private Members

        #region Properties

        /// <summary>
        /// Set from derived classes in this assembly. The serial base sets it when a complete reply
        /// has arrived and clears it on each new connection.
        /// </summary>
        public bool CommandExecuted { get; internal set; }
        public bool ErrorOccured { get; internal set; }
        public int Timeout { get; set; }
        public string DataReceived { get; internal set; }
        public bool PauseEvents { get; set; }

        public Logger Log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger("Scales");
                }
                return _log;
            }
        }

        public ConnectionInterface Interface { get; set; }
        #endregion Properties

        #region events
        public event EventHandler<ScaleReadingEventArgs> ScaleContinuesReading;

        public event EventHandler<ScaleErrorEventArgs> ScaleError;

        protected void OnScaleContinuesReading(ScaleReadingEventArgs args)
        {
            if (PauseEvents) { return; }
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot cause a null reference.
            EventHandler<ScaleReadingEventArgs> scaleContinuesReading = ScaleContinuesReading;
            if (scaleContinuesReading != null)
                scaleContinuesReading(this, args);
        }

        public event EventHandler<ScaleReadingEventArgs> TareReading;
        protected void OnTareReading(ScaleReadingEventArgs args)
        {
            if (PauseEvents) { return; }
            EventHandler<ScaleReadingEventArgs> tareReading = TareReading;
            if (tareReading != null)
                tareReading(this, args);
        }
        /// <summary>
        /// Unlike the other two helpers, this one takes the sender as a parameter instead of always
        /// passing this.
        /// </summary>
        protected void OnScaleError(object sender, ScaleErrorEventArgs args)
        {
            if (PauseEvents) { return; }
            EventHandler<ScaleErrorEventArgs> scaleError = ScaleError;
            if (scaleError != null)
                scaleError(sender, args);
        }
        #endregion events

        public void Dispose()
        {
            Dispose(true);
        }

        public abstract void SetConfiguration(Dictionary<string, string> config);

        public abstract void Dispose(bool disposing);

        protected abstract bool CheckIfDataFinishDownloading(string readData);

        public abstract double GetStableWeight();

        public abstract void Tare();

        public abstract void Zeroing();

        public abstract void EnableContinuesReading();

        public abstract void DisableContinuesReading();
        public abstract void TareValue();

    }
}
