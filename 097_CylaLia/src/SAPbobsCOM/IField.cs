/*
 * Declares a COM interface for one field, exposing its name, its BoFieldTypes kind and a
 * read-write Value. Value is marshaled as a VARIANT, so reads return a boxed object that the
 * caller must check or convert.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    [TypeIdentifier, Guid("6B2A877D-56A5-4DB4-A2DB-D0D46292B0A1")]
    [ComImport]
    public interface IField
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        BoFieldTypes Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(4)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
}
