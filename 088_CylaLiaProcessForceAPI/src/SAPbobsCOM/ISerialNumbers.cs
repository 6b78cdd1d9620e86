/*
 * Declares a COM interface for a list of serial-number entries. Each entry holds manufacturer and
 * internal serial strings, five dates, a location, notes, a batch identifier, two int values, a
 * quantity and custom fields. Like the production-order rows, it exposes Count, SetCurrentLine and
 * Add, and its per-entry properties carry no index, so the entry they touch is state inside the
 * COM object. Every member is a property or a void method with a DispId. The DispIds run without
 * gaps from 1 to 17 in declaration order.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SAPbobsCOM
{
    [ComImport()]
    [GuidAttribute("93E5E52B-181E-46B8-96CB-1C066AC04DCA")]
    [TypeIdentifier]
    public interface ISerialNumbers
    {
        /// <summary>
        /// Read-only. It is the bound a caller should respect when passing LineNum to
        /// SetCurrentLine.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// LineNum is passed by value, and there is no return value to signal a bad index. Any
        /// failure reported by the server arrives as an exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentLine(int LineNum);
        /// <summary>
        /// Void with default signature handling, so a failing HRESULT from the server is thrown as
        /// an exception instead of being returned.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add();

        /// <summary>
        /// Both accessors marshal the string as BSTR. Getters come before setters throughout this
        /// interface; keep that order when editing, as accessor methods are laid out in the order
        /// they are declared.
        /// </summary>
        [DispId(4)]
        string ManufacturerSerialNumber
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(5)]
        string InternalSerialNumber
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The five DateTime properties are converted to and from OLE Automation DATE values by
        /// default marshalling.
        /// </summary>
        [DispId(6)]
        System.DateTime ExpiryDate
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(7)]
        System.DateTime ManufactureDate
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(8)]
        System.DateTime ReceptionDate
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(9)]
        System.DateTime WarrantyStart
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(10)]
        System.DateTime WarrantyEnd
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(11)]
        string Location
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(12)]
        string Notes
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(13)]
        string BatchID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A plain int passed by value both ways, with no marshalling conversion.
        /// </summary>
        [DispId(14)]
        int SystemSerialNumber
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(15)]
        int BaseLineNumber
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get-only; custom fields for the entry are changed through the returned interface object.
        /// </summary>
        [DispId(16)]
        UserFields UserFields
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Quantity is a double, so fractional values pass through as-is, subject to binary
        /// floating-point precision.
        /// </summary>
        [DispId(17)]
        double Quantity
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
