/*
 * Minimal COM interop view of the SAP Business One DI API Users object, exposing lookup by
 * internal key and language code. [TypeIdentifier] with the GUID makes it type-equivalent to that
 * interface elsewhere.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    [ComImport, TypeIdentifier]
    [Guid("ED256951-E65E-40BF-A2E9-2A21741D8720")]
    public interface IUsers
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool GetByKey([In] int InternalKey);

        [DispId(63)]
        BoSuppLangs LanguageCode {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get;[param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set;}
    }
}
