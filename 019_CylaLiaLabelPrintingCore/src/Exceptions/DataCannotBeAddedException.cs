/*
 * Message-only exception type: both constructors hand off to System.Exception and store nothing
 * else.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class DataCannotBeAddedException : Exception
    {
        public DataCannotBeAddedException()
            : base()
        { }

        public DataCannotBeAddedException(string message)
            : base(message)
        { }
    }
}
