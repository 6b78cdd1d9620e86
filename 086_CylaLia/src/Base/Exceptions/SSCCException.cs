/*
 * Declares GS1CheckSumException and SSCCException, which add nothing to Exception beyond an
 * optional message.
 */
using System;

namespace CylaLia.Base.Exceptions
{
    public class GS1CheckSumException : Exception
    {
        public GS1CheckSumException()
        {
        }

        public GS1CheckSumException(string message)
            : base(message)
        {
        }
    }

    public class SSCCException : Exception
    {
        public SSCCException()
        {
        }

        public SSCCException(string message)
            : base(message)
        {
        }
    }
}
