/*
 * Reading payload: serial scales fill either the numeric weight or the raw text.
 */
using System;

namespace CylaLia.Scales.Events
{
    public class ScaleReadingEventArgs : EventArgs
    {
        public double ScaleReading { get; set; }

        public string ScaleReadingAsString { get; set; }
    }
}
