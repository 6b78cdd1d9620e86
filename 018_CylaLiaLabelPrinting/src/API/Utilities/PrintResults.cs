using CylaLia.LabelPrinting.Drivers;
using System;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// The shape of a failed print, built in one place so that every request type reports a
    /// failure the same way.
    /// </summary>
    public static class PrintResults
    {
        /// <summary>
        /// The error code reported for a failed print.
        /// </summary>
        public const int PrintFailedCode = -1;

        public static PrintResult Failed(string? printerCode, Exception? failure)
        {
            var result = new PrintResult();

            // A null failure still yields a message, e.g. "Printing on P1 failed: unknown error";
            // a null code prints as an empty name.
            result.AddError(PrintFailedCode, $"Printing on {printerCode} failed: {FaultText.Of(failure) ?? "unknown error"}");

            return result;
        }
    }
}
