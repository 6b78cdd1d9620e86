/*
 * Embedded COM interop enum of the three data interfaces of the distribution rules service, valued
 * 0 to 2.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// drsDistributionRule is 0 and drsDistributionRuleParams is 2, set by declaration order.
    /// </summary>
    [Guid("7B4B2C5B-C6D0-44CA-B44F-A388CE8DF175"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.DistributionRulesServiceDataInterfaces")]
    public enum DistributionRulesServiceDataInterfaces
    {
        drsDistributionRule,
        drsDistributionRulesParams,
        drsDistributionRuleParams
    }
}
