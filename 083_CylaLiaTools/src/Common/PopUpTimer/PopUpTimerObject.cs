/*
 * Shows a modal form once after a delay given in seconds. It logs a start line when the object is
 * built and a finish line when the form appears. A WinForms timer drives the delay, so Tick and
 * the dialog run on the thread that built the object, and that thread needs a message loop. With a
 * zero or negative delay, the dialog opens inside the constructor and blocks it until the form
 * closes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CylaLia.Tools.Common.PopUpTimer
{
    public class PopUpTimerObject
    {
        private static NLog.Logger _log = NLog.LogManager.GetLogger("LogPopUpTimer");

        private Timer _timer { get; set; }

        private Form _showForm { get; set; }

        public string Message { get; private set; }
        public DateTime StartDateTime { get; private set; }
        public DateTime StopDateTime { get; private set; }

        public string TransactionName { get; private set; }

        public bool Status { get; private set; }

        public PopUpTimerObject(int secondIntervalTimer,string message,DateTime timeStamp,DateTime startTime,string transactionName, Form showForm)
        {
            // Negative delays are clamped to zero, which takes the immediate branch below instead
            // of starting a timer.
            if (secondIntervalTimer < 0)
                secondIntervalTimer = 0;
            TransactionName = transactionName;
            Message = message;
            _showForm = showForm;
            StartDateTime = timeStamp;
            // The stop time is based on startTime, not timeStamp, so the two logged times can
            // differ by more than the delay.
            StopDateTime = startTime.AddSeconds(secondIntervalTimer);
            LogStart();
            if (secondIntervalTimer != 0)
            {
                _timer = new Timer();
                // Interval is in milliseconds, so a delay of 5 seconds gives 5000.
                _timer.Interval = secondIntervalTimer * 1000;
                _timer.Tick += CallBack;
                _timer.Enabled = true;
            }
            else 
                CallBack(null, EventArgs.Empty);
        }

        private void CallBack(object obj,EventArgs e)
        {
            Status = true;
            LogFinish();
            // The timer is disposed before ShowDialog because a WinForms timer keeps ticking
            // inside a modal loop. Without this, the callback would run again while the form is
            // open.
            DisposeTimer();
           _showForm.ShowDialog();
            // The form is disposed and released once its dialog closes, so a second callback would
            // find _showForm null.
            _showForm.Dispose();
            _showForm = null;
        }

        private void LogStart()
        {
            _log.Trace($"{StartDateTime},{"Start"},{Message}");
        }

        private void LogFinish()
        {
            _log.Trace($"{StopDateTime},{"Finish"},{Message}");
        }

       
        private void DisposeTimer()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }  

        }

        private delegate void InvokeDelegate(Form current);
    }
}
