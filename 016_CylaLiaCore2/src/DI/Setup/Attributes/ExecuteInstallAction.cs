/*
 * Attribute carrying a single double threshold, which the constructor stores in a public field.
 */
using System;

namespace CylaLia.Core2.DI.Setup.Attributes
{
    public class ExecuteInstallAction : Attribute
    {
        public ExecuteInstallAction(double _RunIfPFVersionIsLessThan)
        {
            RunIfPFVersionIsLessThan = _RunIfPFVersionIsLessThan;
        }

        public double RunIfPFVersionIsLessThan;
    }
}
