/*
 * Declares a COM-imported, enumerable collection of Field objects. Callers index it with Item, the
 * default member at DispId 0, and size it with the read-only Count.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("13B16DBD-4ECB-4986-AFED-06C3271F2264")]
    [DefaultMember("Item")]
    [TypeIdentifier]
    [ComImport]
    public interface IFields : IEnumerable
    {
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Field Item([In] [MarshalAs(UnmanagedType.Struct)] object Index);

        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
    }
}
