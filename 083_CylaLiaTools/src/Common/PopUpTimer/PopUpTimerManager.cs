/*
 * Keeps one lazily created shared list of pop-up timer records, each built from a message, a
 * transaction name, two timestamps, a form and a seconds count. RegisterNewTimer works out that
 * count and builds the record, then AddNewTimerObject appends it and drops the oldest entry once
 * twenty are held.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CylaLia.Tools.Common.PopUpTimer
{
    public class PopUpTimerManager
    {

        private static PopUpTimerManager _manager { get; set; }

        public static PopUpTimerManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new PopUpTimerManager();
                }
                return _manager;
            }
        }

        public List<PopUpTimerObject> ListTimerObject { get; private set; }

        public PopUpTimerManager()
        {
            ListTimerObject = new List<PopUpTimer.PopUpTimerObject>();
        }

        public void RegisterNewTimer(DateTime timeStamp, DateTime startTime, int interval, string message, string transactionName, Form form)
        {
            // Whole seconds from timeStamp to startTime, truncated toward zero. For example,
            // timeStamp 10:00:00 and startTime 10:00:45 give 45, so an interval of 60 passes 15 as
            // the first argument. A startTime earlier than timeStamp makes the difference negative
            // and the count larger than the interval.
            var difference = (int)(startTime - timeStamp).TotalSeconds;
            PopUpTimerObject newTimerObject = new PopUpTimerObject(interval - difference,
                                                                    message,
                                                                    timeStamp,
                                                                    startTime,
                                                                    transactionName,
                                                                    form
                                                                    );

            AddNewTimerObject(newTimerObject);
        }

        private void AddNewTimerObject(PopUpTimerObject timerObject)
        {
            // Index 0 is the oldest record, so it is removed before the add; through this path the
            // list never grows past twenty.
            if (ListTimerObject.Count >= 20)
            {
                ListTimerObject.RemoveAt(0);
            }
            ListTimerObject.Add(timerObject);
        }
    }
}
