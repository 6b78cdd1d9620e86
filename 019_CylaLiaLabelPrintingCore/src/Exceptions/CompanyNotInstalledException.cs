/*
 * Exception subclass with no extra members; the constructors only forward an optional message to
 * the base.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class CompanyNotInstalledException : Exception
    {
        public CompanyNotInstalledException() : base()
        { }

        public CompanyNotInstalledException(string message) : base(message)
        { }
    }
}
