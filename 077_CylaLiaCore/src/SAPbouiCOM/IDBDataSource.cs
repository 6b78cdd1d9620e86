/*
 * Declares the COM interface for a data source over one table, with TableName read-only. Query
 * loads it, optionally with Conditions. Records are then addressed by number through GetValue,
 * SetValue, InsertRecord and RemoveRecord. Offset is read-write, while Size only reads. The whole
 * contents can also be exported or replaced as XML.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [ComImport]
    [Guid("9ADFD286-86EB-4A9B-83F7-F65592970A8D")]
    [TypeIdentifier]
    public interface IDBDataSource
    {
        [DispId(1)]
        string TableName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Conds is marked optional, so Query may be called with no argument at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Query([In][Optional][MarshalAs(UnmanagedType.Interface)] Conditions Conds);

        [DispId(21)]
        int Offset
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }

        [DispId(22)]
        int Size
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void RemoveRecord([In] int RecordNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void InsertRecord([In] int Position);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void Clear();

        [DispId(32)]
        Fields Fields
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Index is a VARIANT, so either an int or a string may be passed. Values go in and come
        /// out as BSTR strings whatever the column type, so numbers must be formatted as text
        /// before writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void SetValue([In][MarshalAs(UnmanagedType.Struct)] object Index, [In] int RecordNumber, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue([In][MarshalAs(UnmanagedType.Struct)] object Index, [In] int RecordNumber);

        /// <summary>
        /// GetAsXML and LoadFromXML handle the whole source as one BSTR string rather than record
        /// by record.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAsXML();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void LoadFromXML([In][MarshalAs(UnmanagedType.BStr)] string xml);
    }
}
