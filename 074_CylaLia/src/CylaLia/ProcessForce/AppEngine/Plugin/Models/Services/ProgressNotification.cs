/*
 * Carries a named progress report whose Progress is the value's fraction of the min-to-max range,
 * plus an error flag and message.
 */
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Services
{
    public class ProgressNotification
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public double MaxValue { get; set; }
        public double MinValue { get; set; }
        public double ProgressValue { get; set; }
        public double Progress
        {
            get
            {
                // Example: min 0, max 200 and value 50 give 0.25. The result is not clamped, and
                // equal min and max give NaN or infinity.
                return (ProgressValue - MinValue) / (MaxValue - MinValue);
            }
        }

        public bool HasError { get; set; }
        public string ErrorMsg { get; set; }

    }
}
