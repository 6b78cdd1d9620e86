/*
 * Declares a COM-imported, read-only view of one field: its BoFieldsType, its integer size and its
 * name as a BSTR. Each is fetched from the COM server on every read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [ComImport]
    [TypeIdentifier]
    [Guid("D6A46D93-DD0A-482A-9197-FD13C6A30D43")]
    public interface IField
    {
        [DispId(3)]
        BoFieldsType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        int Size { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }

        [DispId(5)]
        string Name { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
