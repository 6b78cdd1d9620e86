/*
 * Embedded COM interop enum of production order types, valued 0 to 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// bopotStandard is 0 and bopotDisassembly is 2, each set by declaration order.
    /// </summary>
    [Guid("A68E7E0B-5A85-467F-BC49-E33D93998A8E"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoProductionOrderTypeEnum")]
    public enum BoProductionOrderTypeEnum
    {
        bopotStandard,
        bopotSpecial,
        bopotDisassembly
    }
}
