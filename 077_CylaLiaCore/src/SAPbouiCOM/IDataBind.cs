/*
 * Declares the COM interface that links an item to data. DataBound, TableName and Alias report the
 * current link and are read-only, so the link changes only through SetBound, Bind or UnBind.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [ComImport]
    [Guid("D63C347F-9710-420F-854D-7C3112DC9D1D")]
    [TypeIdentifier]
    public interface IDataBind
    {
        [DispId(1)]
        bool DataBound
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        string TableName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        string Alias
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// All three arguments are optional, defaulting to false and empty strings, so a bare
        /// SetBound() call sends Bound as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SetBound([In][Optional][DefaultParameterValue(false)] bool Bound, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string TableName, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string Alias);

        /// <summary>
        /// Bind takes two ID strings, UID and columnUid, as BSTRs instead of a table and alias.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Bind([In][MarshalAs(UnmanagedType.BStr)] string UID, [In][MarshalAs(UnmanagedType.BStr)] string columnUid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void UnBind();
    }
}
