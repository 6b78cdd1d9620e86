/*
 * Embedded COM interop yes/no enum, with tNO as 0 and tYES as 1.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    [Guid("2BB4DFED-2B33-5CE2-F4A8-A4335A82E224"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoYesNoEnum")]
    public enum BoYesNoEnum
    {
        tNO,
        tYES
    }
}
