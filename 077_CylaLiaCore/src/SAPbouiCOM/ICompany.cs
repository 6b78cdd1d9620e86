/*
 * Declares the COM interface for the connected company. It exposes read-only localization and
 * installation ID strings. GetConnectionContext takes a cookie string and returns a string.
 * GetDICompany hands back a late-bound IDispatch object, so callers must cast it or use dynamic to
 * reach its members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [ComImport]
    [Guid("195BCB8E-4D2F-4950-947C-9E3523929229")]
    [TypeIdentifier]
    public interface ICompany
    {
        [DispId(2)]
        string Localization
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(9)]
        string InstallationId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConnectionContext([In][MarshalAs(UnmanagedType.BStr)] string Cookie);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetDICompany();
    }
}
