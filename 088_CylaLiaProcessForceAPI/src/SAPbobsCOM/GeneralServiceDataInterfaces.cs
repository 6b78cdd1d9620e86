/*
 * Embedded COM interop enum of the five general service data interfaces, numbered 0 to 4.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// gsGeneralDataCollection is 0 and gsInvokeParams is 4, because no explicit values are given.
    /// </summary>
    [Guid("3B61D6C1-5943-486C-8116-435F2544D465"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.GeneralServiceDataInterfaces")]
    public enum GeneralServiceDataInterfaces
    {
        gsGeneralDataCollection,
        gsGeneralData,
        gsGeneralCollectionParams,
        gsGeneralDataParams,
        gsInvokeParams
    }
}
