/*
 * Declares the COM-imported interface through which managed code reads and sets a single string
 * property, BrowseBy, which is passed to and from the COM server as a BSTR under dispatch ID 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("6493E404-1F44-45CD-B2CE-C9DE1BDFC306")]
    [TypeIdentifier]
    [ComImport]
    public interface IDataBrowser
    {
        [DispId(1)]
        string BrowseBy { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
