/*
 * Declares a COM-interop enum of database field kinds whose implicit values run 0 through 4 in
 * declared order.
 */
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    [Guid("D4CEAC7F-8997-4B65-BD02-0EB424C424F4")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30090", "SAPbobsCOM.BoFieldTypes")]
    public enum BoFieldTypes
    {
        db_Alpha,
        db_Memo,
        db_Numeric,
        db_Date,
        db_Float
    }
}
