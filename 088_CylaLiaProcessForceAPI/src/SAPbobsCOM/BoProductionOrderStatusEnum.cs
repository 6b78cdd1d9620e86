/*
 * Embedded COM interop enum of production order statuses, numbered 0 to 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// boposPlanned is 0 and boposCancelled is 3; reordering would change the values sent to COM.
    /// </summary>
    [Guid("30FF8C5A-841C-42D3-87ED-54FE23271330"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoProductionOrderStatusEnum")]
    public enum BoProductionOrderStatusEnum
    {
        boposPlanned,
        boposReleased,
        boposClosed,
        boposCancelled
    }
}
