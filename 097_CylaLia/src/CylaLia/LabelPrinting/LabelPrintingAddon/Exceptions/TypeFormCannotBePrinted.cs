/*
 * Defines an internal exception, with or without a message, that adds nothing to Exception.
 */
using System;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Exceptions
{
    internal class TypeFormCannotBePrinted : Exception
    {
        public TypeFormCannotBePrinted() : base()
        {
        }

        public TypeFormCannotBePrinted(string message) : base(message)
        {
        }
    }
}
