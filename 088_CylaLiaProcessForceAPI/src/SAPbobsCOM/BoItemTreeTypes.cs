/*
 * Embedded COM interop enum of item tree types, with implicit values 0 to 5.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// iNotATree is 0 and iIngredient is 5, so the declared order must stay aligned with COM.
    /// </summary>
    [Guid("6BC1DAAC-2C85-1CB4-D4D9-B5267F83C125"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoItemTreeTypes")]
    public enum BoItemTreeTypes
    {
        iNotATree,
        iAssemblyTree,
        iSalesTree,
        iProductionTree,
        iTemplateTree,
        iIngredient
    }
}
