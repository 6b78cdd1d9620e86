/*
 * Embedded COM interop enum selecting a money precision category, numbered 0 to 6.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// mpt_Sum is 0 and mpt_Tax is 6; the values come from position, not from explicit assignments.
    /// </summary>
    [Guid("2732FCE6-CF3A-469F-B4F4-C413B1C6F30C"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoMoneyPrecisionTypes")]
    public enum BoMoneyPrecisionTypes
    {
        mpt_Sum,
        mpt_Price,
        mpt_Rate,
        mpt_Quantity,
        mpt_Percent,
        mpt_Measure,
        mpt_Tax
    }
}
