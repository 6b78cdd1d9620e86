/*
 * Carries an error message for ScaleError. The text is set once in the constructor and is
 * read-only afterwards.
 */
using System;

namespace CylaLia.Scales.Events
{
    public class ScaleErrorEventArgs : EventArgs
    {
        public ScaleErrorEventArgs(string message)
        {
            ErrorMessage = message;
        }

        public string ErrorMessage { get; private set; }
    }
}
