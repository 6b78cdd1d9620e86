/*
 * Declares a COM interface for a company object. Each member is reached by its dispatch ID: the
 * company name, a factory returning business objects by BoObjectTypes, and the database server
 * type, which can be read and set. Each call goes straight to the underlying COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    [TypeIdentifier, Guid("3BA8DAED-5B33-4CE4-A4B8-B4308D86E524")]
    [ComImport]
    public interface ICompany
    {
        [DispId(6)]
        string CompanyName { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetBusinessObject(BoObjectTypes Object);

        [DispId(36)]
        BoDataServerTypes DbServerType { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] [param: In] set; }
    }
}
