/*
 * Embedded COM interop enum of unique serial number options, valued 0 to 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// usn_None is 0 and usn_LotNumber is 3, so the order must match the COM library.
    /// </summary>
    [Guid("4B61C5F8-0ED4-41C3-B563-9B51DA8F954F"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoUniqueSerialNumber")]
    public enum BoUniqueSerialNumber
    {
        usn_None,
        usn_MfrSerialNumber,
        usn_SerialNumber,
        usn_LotNumber
    }
}
