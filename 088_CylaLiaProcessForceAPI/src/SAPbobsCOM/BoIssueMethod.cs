/*
 * Embedded COM interop enum with two issue methods, valued 0 and 1.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// im_Backflush is 0 and im_Manual is 1, set by order alone.
    /// </summary>
    [Guid("15F706B3-D6E6-4E5C-A6A3-2E74EE607A58"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoIssueMethod")]
    public enum BoIssueMethod
    {
        im_Backflush,
        im_Manual
    }
}
