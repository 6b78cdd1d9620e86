/*
 * Declares a COM-imported row collection with a read-only count and a settable offset. It also has
 * calls to add rows, remove one row by index, or clear them all, and each member is dispatched to
 * the server by its DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("80925060-672C-4778-95E2-64C7A6D0FFE9")]
    [ComImport]
    [TypeIdentifier]
    public interface IDataRows
    {
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        int Offset { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Add([In] int Count = 1);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Clear();
    }
}
