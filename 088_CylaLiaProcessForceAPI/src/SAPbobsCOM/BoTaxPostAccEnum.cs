/*
 * Embedded COM interop enum choosing a tax posting account, numbered 0 to 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// tpa_Default is 0; the other two members follow as 1 and 2.
    /// </summary>
    [Guid("C4980024-1FC8-4FBD-B939-42E2AEBBDDB7"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTaxPostAccEnum")]
    public enum BoTaxPostAccEnum
    {
        tpa_Default,
        tpa_SalesTaxAccount,
        tpa_PurchaseTaxAccount
    }
}
