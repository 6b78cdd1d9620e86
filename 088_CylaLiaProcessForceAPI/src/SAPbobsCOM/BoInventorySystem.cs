/*
 * Embedded COM interop enum of inventory valuation systems, numbered 0 to 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// bis_MovingAverage is 0 and bis_SNB is 3, so inserting a member would shift the later values.
    /// </summary>
    [Guid("C710657D-FD00-46E9-A79A-7A74D27FECBF"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoInventorySystem")]
    public enum BoInventorySystem
    {
        bis_MovingAverage,
        bis_Standard,
        bis_FIFO,
        bis_SNB
    }
}
