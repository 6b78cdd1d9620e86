/*
 * Holds one database error as a code, a message and a timestamp.
 */
using System;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class ExError
    {
        public int ERROR_CODE { get; set; }
        public string ERROR_MSG { get; set; }
        public DateTime TIME_STAMP { get; set; }
    }
}
