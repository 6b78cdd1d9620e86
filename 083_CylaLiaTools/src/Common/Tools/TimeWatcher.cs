/*
 * Measures elapsed time with a Stopwatch that starts when the object is constructed. LogTime stops
 * the watch and writes the time at Trace level to the "LogTime" NLog logger. Any parameters
 * collected before that call are joined, each followed by a comma, and put in front of the elapsed
 * TimeSpan.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace CylaLia.Tools.Common.Tools
{
    public class TimeWatcher
    {
        private Stopwatch _watch { get; set; }
        private List<string> _parameters { get; set; }
        private static NLog.Logger _log = NLog.LogManager.GetLogger("LogTime");
        public TimeWatcher()
        {
            _watch = new Stopwatch();
            _watch.Start();
            _parameters = new List<string>();
        }

        public TimeWatcher(List<string> parameters)
        {
            _watch = new Stopwatch();
            _watch.Start();
            // The caller's list is kept by reference, so AddParameters also adds to the caller's
            // list.
            _parameters = parameters;
        }

        public void AddParameters(string s)
        {
            _parameters.Add(s);
        }

        public void Start()
        {
            // Called after Stop, this resumes adding to the time already counted; Restart sets the
            // count to zero first.
            _watch.Start();
        }

        public void Restart()
        {
            _watch.Reset();
            _watch.Start();
        }

        public void Stop()
        {
            _watch.Stop();
        }

        public void LogTime()
        {
            _watch.Stop();
            _log.Trace(string.Format("{0}{1}", PreparingLogInfo(), _watch.Elapsed));
        }

        private string PreparingLogInfo()
        {
            // For example, the parameters "A" and "B" give "A,B,", so the logged line reads like
            // "A,B,00:00:01.5000000".
            string param = "";
            foreach (string s in _parameters)
            {
                param += (s + ",");
            }
            return param;
        }
    }
}
