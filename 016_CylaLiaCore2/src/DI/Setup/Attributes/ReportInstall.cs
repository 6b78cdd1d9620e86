/*
 * Empty marker attribute; with no AttributeUsage declared, the default usage rules apply.
 */
using System;

namespace CylaLia.Core2.DI.Setup.Attributes
{
    public class ReportInstall:Attribute
    {
        public ReportInstall()
        {
        }
    }
}
