/*
 * Declares a COM interface for a production-order record; the runtime calls into it through
 * interop, and nothing in C# implements it. ComImport with the Guid binds it to the server's
 * interface identity. TypeIdentifier lets the CLR treat it as equivalent to the same interface
 * embedded in other assemblies, matched by that GUID. Header values are scalar properties,
 * component rows come from Lines, and custom fields come from UserFields. GetByKey, Add, Update
 * and Cancel act on the record as a whole. Keep member order and DispIds unchanged, since
 * early-bound calls on a ComImport interface use slots assigned in declaration order.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SAPbobsCOM
{
    [ComImport()]
    [GuidAttribute("1C7C966F-B713-42BF-9A74-0B15A649E63D")]
    [TypeIdentifier]
    public interface IProductionOrders
    {
        /// <summary>
        /// Get-only: custom fields are changed through the returned interface object, which cannot
        /// be replaced by assignment.
        /// </summary>
        [DispId(5)]
        UserFields UserFields
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// Looks a record up by its integer key, passed by value. The bool result comes from the
        /// server, so callers should check it before trusting the properties they read next.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetByKey([In] int lAbsEntry);

        /// <summary>
        /// Add, Update and Cancel return an int produced by the COM server. Nothing in this
        /// interface interprets it, so any caller that needs to know the outcome must inspect the
        /// value itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int Add();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        int Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        int Cancel();

        /// <summary>
        /// A plain int passed by value in both directions, with no marshalling conversion.
        /// </summary>
        [DispId(14)]
        int Series
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(14)]
            set;
        }

        /// <summary>
        /// String properties in this interface cross the boundary as BSTR both ways. A .NET string
        /// is converted to a BSTR on set, and a new managed string is built from the returned BSTR
        /// on get.
        /// </summary>
        [DispId(15)]
        string ItemNo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(15)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// Enum-typed properties cross the boundary as their underlying integer values, so the
        /// managed enum members must keep the numbering the server uses.
        /// </summary>
        [DispId(16)]
        BoProductionOrderStatusEnum ProductionOrderStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(16)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        [DispId(17)]
        BoProductionOrderTypeEnum ProductionOrderType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(17)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        /// <summary>
        /// Quantities are doubles passed by value, so fractional amounts are carried with binary
        /// floating-point precision and no decimal rounding.
        /// </summary>
        [DispId(18)]
        double PlannedQuantity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(18)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        /// <summary>
        /// DateTime properties use the default COM marshalling. On the way in they become an OLE
        /// Automation DATE, a double counting days. On the way out they are turned back into
        /// DateTime.
        /// </summary>
        [DispId(21)]
        System.DateTime PostingDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(21)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        System.DateTime DueDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(22)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        [DispId(23)]
        int ProductionOrderOriginEntry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(23)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }

        [DispId(25)]
        BoProductionOrderOriginEnum ProductionOrderOrigin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(25)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(27)]
        string Remarks
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(27)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(27)]
            get;
        }

        [DispId(30)]
        string CustomerCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(30)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(30)]
            get;
        }

        [DispId(31)]
        string Warehouse
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(31)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(31)]
            get;
        }

        /// <summary>
        /// Get-only access to the component-row collection; rows are added, selected and removed
        /// through that object, never through this header interface.
        /// </summary>
        [DispId(36)]
        ProductionOrders_Lines Lines
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(36)]
            get;
        }

        [DispId(39)]
        string Project
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(39)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(39)]
            get;
        }

        [DispId(46)]
        System.DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(46)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
        }
    }
}
