/*
 * Embedded COM interop enum naming field data types, valued 0 through 4 in order.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// db_Alpha is 0 and db_Float is 4, because no member has an explicit value.
    /// </summary>
    [Guid("D4CEAC7F-8997-4B65-BD02-0EB424C424F4"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoFieldTypes")]
    public enum BoFieldTypes
    {
        db_Alpha,
        db_Memo,
        db_Numeric,
        db_Date,
        db_Float
    }
}
