/*
 * Embedded COM interop enum for a default batch status, with implicit values 0 to 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// Member order sets each value, so reordering would change what is sent to COM.
    /// </summary>
    [Guid("800CF979-E5C4-4902-B7F5-ABBBDCB8248F"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoDefaultBatchStatus")]
    public enum BoDefaultBatchStatus
    {
        dbs_Released,
        dbs_NotAccessible,
        dbs_Locked
    }
}
