/*
 * Declares the COM interface for a production order's component rows, the type returned by the
 * header's Lines property. None of the row properties takes an index, so the row they read or
 * write is state held inside the COM object. SetCurrentLine takes the row number that selects it,
 * and Count reports how many rows there are. As with the header interface, member order and
 * DispIds must stay fixed, because early-bound calls use slots assigned in declaration order.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SAPbobsCOM
{
    [ComImport()]
    [GuidAttribute("BEACEF84-4C88-45BE-ADC8-C866A8B755C6")]
    [TypeIdentifier]
    public interface IProductionOrders_Lines
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so it cannot report failure through a return
        /// value. With default signature handling, a failing HRESULT from the server surfaces as an
        /// exception from this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Add();

        /// <summary>
        /// LineNum is passed by value. Count is the bound to respect, and the server decides what
        /// happens for values outside it.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentLine(int LineNum);

        [DispId(3)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Get-only; each row's custom fields are reached through the returned interface object.
        /// </summary>
        [DispId(4)]
        UserFields UserFields
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            get;
        }

        [DispId(7)]
        string ItemNo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(7)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        double BaseQuantity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(8)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }

        [DispId(9)]
        double PlannedQuantity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(9)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }

        /// <summary>
        /// An enum property, carried across the boundary as its underlying integer value.
        /// </summary>
        [DispId(11)]
        BoIssueMethod ProductionOrderIssueType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(11)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        [DispId(12)]
        string Warehouse
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(12)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// Delete has no parameter, so the row it acts on comes from the object's current-row
        /// state, set through SetCurrentLine.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        [DispId(17)]
        string Project
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(17)]
            set;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(17)]
            get;
        }

        [DispId(27)]
        double AdditionalQuantity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(27)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
        }

        /// <summary>
        /// Row dates use the same OLE Automation DATE conversion as the header's date properties.
        /// </summary>
        [DispId(30)]
        System.DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(30)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }

        [DispId(31)]
        System.DateTime EndDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(31)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }
    }
}
