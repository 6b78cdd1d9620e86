/*
 * Declares an exception type with the three usual constructors, all of them delegating to
 * Exception without adding state.
 */
using System;

namespace CylaLia.Core.Licencing
{
    public class GetLicencesError : Exception
    {
        public GetLicencesError()
        { }

        public GetLicencesError(string message)
            : base(message)
        { }

        public GetLicencesError(string message, Exception ex)
            : base(message, ex)
        { }
    }
}
