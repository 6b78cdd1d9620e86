/*
 * Simulates a reader with no hardware: Initialize reads the "Time1" interval and builds a timer,
 * and between Start and Stop each tick raises BarcodeReaded with a new GUID string. Only "Time1"
 * is read by this code; the other parameters are just stored in CurrentSettings.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Timers;
using CylaLia.RFIDBase;

namespace NorlaBex
{

    [RFIDInfo("CT_Test_Comp", RFIDComponentFullName = "Sample Test Component", RFIDMnufacturer = "Example Devices Ltd.")]
    public class NorlaBexReader : IRFIDCustomReader
    {
        private Timer timer;
        public event RFIDReaded BarcodeReaded;

        public CustomRFIDSettings GetDefaultSettings()
        {
            return new CustomRFIDSettings()
            {
                Parameters =
                {
                    new CustomRFIDSetting()
                    {
                        Name = "Par1",
                        Scope = SettingScope.Global,
                        Value = "Value 1"
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Par2",
                        Scope = SettingScope.Global,
                        Value = "Value 2"
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Par3",
                        Scope = SettingScope.Global,
                        Value = "Value 3"
                    },
                    new CustomRFIDSetting()
                    {
                        Name = "Time1",
                        Scope = SettingScope.Global,
                        Value = "5999"
                    }
                }
            };
        }

        /// <summary>
        /// Only stores the settings; the timer interval set by Initialize stays as it was.
        /// </summary>
        public void ChangeSettings(CustomRFIDSettings settings)
        {
            CurrentSettings = settings;
        }

        public CustomRFIDSettings CurrentSettings { get; set; }

        public void Initialize(CustomRFIDSettings settings)
        {
            CurrentSettings = settings;
            timer = new Timer();
            var param = CurrentSettings.Parameters.FirstOrDefault(p => p.Name == "Time1");
            if (param == null)
            {
                throw new Exception("Time1 parameter is missing");
            }
            int time = 0;
            // A non-numeric Time1 leaves time at 0 from TryParse, so it fails the check below just
            // like zero or a negative value.
            int.TryParse(param.Value, out time);
            if (time <= 0)
            {
                throw new Exception("Time1 parameter must be number and must be more than 0");
            }
            timer.Interval = time;

        }

        /// <summary>
        /// Initialize must run first, since timer is null until then. The handler is added here and
        /// removed in Stop, so each Start after a Stop attaches it once.
        /// </summary>
        public bool Start()
        {
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
            return true;
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread; each tick yields a distinct code.
            BarcodeReaded?.Invoke(this, new RFIDEventArgs(Guid.NewGuid().ToString()));
        }

        public void Stop()
        {
            timer.Stop();
            timer.Elapsed -= Timer_Elapsed;
        }
    }
}
