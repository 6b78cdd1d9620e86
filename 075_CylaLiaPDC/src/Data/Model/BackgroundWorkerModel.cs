/*
 * Runs a countdown on its own thread that calls the parent model's UpdateTimes each time the
 * remaining time reaches zero, and offers a command that runs the same refresh on demand. Start
 * reads the refresh interval from configuration, bumps a generation counter and launches the loop.
 * Stop and ExecInvoke set Pause, then poll Executing once a second to wait out a refresh already
 * in progress. The loop, Start, Stop and ExecInvoke all share the Working, Pause, Executing and
 * Left fields. The Working, Executing, Interval and Left setters raise PropertyChanged so bound
 * views follow the countdown.
 */
using CylaLia.PDC.Data.Base;
using NLog;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace CylaLia.PDC.Data.Model
{
    public class BackgroundWorkerModel : INotifyPropertyChanged
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so shared by every instance: Start sets it, the loop's failure handlers clear
        /// it, and while it is false no instance's loop keeps running.
        /// </summary>
        public static bool IsBackgroundThreadEnable { get; set; } = false;
        public BaseModel parent;

        public BackgroundWorkerModel(BaseModel model)
        {
            Working = false;
            Pause = false;
            Executing = false;
            // Default interval; Start replaces it when the configured RefreshInterval parses as a
            // whole number of minutes.
            Interval = TimeSpan.FromMinutes(1);
            Invoke = new BaseCommand(CanInvoke, ExecInvoke);
            parent = model;
        }

        private bool _Working;

        public bool Working
        {
            get { return _Working; }
            set { _Working = value; OnPropertyChanged("Working"); }
        }

        private bool _Executing;

        public bool Executing
        {
            get { return _Executing; }
            set { _Executing = value; OnPropertyChanged("Executing"); }
        }

        /// <summary>
        /// While true the loop sleeps without counting down; it raises no PropertyChanged.
        /// </summary>
        private bool Pause { get; set; }

        private TimeSpan _Interval;

        public TimeSpan Interval
        {
            get { return _Interval; }
            set { _Interval = value; OnPropertyChanged("Interval"); }
        }

        private TimeSpan _Left;

        public TimeSpan Left
        {
            get { return _Left; }
            set { _Left = value; OnPropertyChanged("Left"); }
        }

        public BaseCommand Invoke { get; set; }
        public Task<int> ThreadAction { get; set; }
        Thread BackgroundThread { get; set; }
        /// <summary>
        /// Incremented by each Start; a loop captures the value and exits once it no longer
        /// matches, so an older thread still alive stops after a newer Start.
        /// </summary>
        private int _Generation;

        public void Start()
        {
            try
            {
                if (Working)
                    return;
                // Reached only when Working is false; a paused thread that is still alive is
                // resumed by unpausing it instead of starting a second one.
                if (Pause && BackgroundThread != null && BackgroundThread.IsAlive)
                {
                    Pause = false;
                    return;
                }
                if (BaseModel.Configuration != null)
                {
                    int interval;
                    // For example "5" gives five minutes; text that does not parse keeps the
                    // previous Interval.
                    if (int.TryParse(BaseModel.Configuration.RefreshInterval, out interval))
                        Interval = TimeSpan.FromMinutes(interval);
                }
                Left = Interval;
                // Bumped before the new thread starts, so any older loop still running fails its
                // generation check on its next pass.
                _Generation++;
                Working = true;
                BackgroundThread = new Thread(InternalThreadAction);
                IsBackgroundThreadEnable = true;
                BackgroundThread.Start();
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, e.Message, e);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

        public async Task Stop()
        {
            await Task.Run(() =>
            {
                try
                {
                    // Runs on a pool thread, so the caller can await it while this polls each
                    // second; Pause keeps the countdown from starting another refresh meanwhile.
                    if (Executing)
                    {
                        Pause = true;
                        while (Executing)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(1));
                        }
                    }
                    // Clearing Working ends the countdown loop at its next check.
                    Working = false;
                    Pause = false;
                }
                catch (Exception e)
                {
                    logger.Log(LogLevel.Error, e.Message, e);
                }
            });
        }

        private bool CanInvoke(object param)
        {
            // Disables the command while a refresh is running.
            if (Executing)
                return false;
            return true;
        }

        public async void ExecInvoke(object param)
        {
#pragma warning disable S4462 // Calls to "async" methods should not be blocking - unable to apply because code have to work on old .net framework
            try
            {
                // Any wait here blocks the calling thread with one-second sleeps until the running
                // refresh finishes; in both branches the countdown is paused while this method
                // runs UpdateTimes itself.
                if (Executing)
                {
                    Pause = true;
                    while (Executing)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                    }
                }
                else
                {
                    Pause = true;
                }
                Executing = true;
                await parent.UpdateTimes();
                Executing = false;
                // The loop subtracts a second before its first check, so with a one-minute
                // Interval Left starts at 61 s and shows 60 s after the first tick.
                Left = Interval.Add(TimeSpan.FromSeconds(1));
                Pause = false;
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Clearing Executing lets CanInvoke enable the command again.
                Executing = false;
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

        async private void InternalThreadAction()
        {
            // Captured once so this loop can tell whether a later Start has replaced it.
            int generation = _Generation;
            try
            {
                while (IsBackgroundThreadEnable && Working && generation == _Generation)
                {
#pragma warning restore S4462 // Calls to "async" methods should not be blocking

                    if (Pause)
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                    else
                    {
                        // Start sets Left to Interval, so the first refresh comes after about
                        // Interval seconds of one-second ticks.
                        Left = Left - TimeSpan.FromSeconds(1);

                        Thread.Sleep(TimeSpan.FromSeconds(1));

                        if (Left <= TimeSpan.Zero)
                        {
                            Executing = true;
                            // The thread has no synchronization context, so if UpdateTimes does
                            // not complete synchronously the loop continues on a thread-pool
                            // thread after this await.
                            await parent.UpdateTimes();
                            Executing = false;
                            Left = Interval.Add(TimeSpan.FromSeconds(1));
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                Executing = false;
#pragma warning disable S2696 // Instance members should not write to "static" fields - not relevant for static property
                // Clearing the static flag also ends the loops of any other instances.
                IsBackgroundThreadEnable = false;
#pragma warning restore S2696 // Instance members should not write to "static" fields
            }
            catch (AggregateException e)
            {
                // Only the loop of the current generation clears Working, so a failure in a
                // replaced loop does not mark a newer run as stopped.
                if (generation == _Generation)
                    Working = false;
                if (e.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, e.Message, e);
                }
            }
            catch (Exception e)
            {
                Executing = false;
                if (generation == _Generation)
                    Working = false;
                logger.Log(LogLevel.Error, e.Message, e);
#pragma warning disable S2696 // Instance members should not write to "static" fields
                IsBackgroundThreadEnable = false;
#pragma warning restore S2696 // Instance members should not write to "static" fields
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot leave
            // a null delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
