/*
 * Tells whether a rule accepts one variable or many.
 */
using System;

namespace CylaLia.WMS.API.Barcoder.Enums
{
    public enum AllowedBarcodeVariablesCountEnum
    {
        Single,
        Many
    }
}
