/*
 * Declares a COM-imported, enumerable collection of DataColumn objects. Callers look a column up
 * with Item, read Count, append a typed column with Add, or drop one with Remove. The runtime's
 * COM layer routes each call to the server by its DispId.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [TypeIdentifier]
    [DefaultMember("Item")]
    [ComImport]
    [Guid("408AC007-3CD8-47BC-B9BD-06FFE9B654F6")]
    public interface IDataColumns : IEnumerable
    {
        /// <summary>
        /// Dispatch ID 0 together with DefaultMember makes Item the collection's default member.
        /// The index is marshalled as a VARIANT, so the COM server decides which argument kinds it
        /// accepts.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DataColumn Item([MarshalAs(UnmanagedType.Struct)] object Index);

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DataColumn Add([In][MarshalAs(UnmanagedType.BStr)] string UID, [In] BoFieldsType ColFieldType, [In] int DataSize = 254);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In][MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
