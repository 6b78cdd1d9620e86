/*
 * Internal UI-side contract for a manufacturing order. It extends UIUDOBean with child-row
 * operations keyed by form matrix UIDs and with several ways of loading the order into an
 * SAPbouiCOM form. Small value structs bundle an item code with a revision, warehouse, routing,
 * quantity or lookup details. The structs have no access modifier, so like the interface they are
 * internal and visible only inside this assembly.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal interface IUIManufacturingOrder : UIUDOBean
    {
        /// <summary>
        /// A matrix UID resolves to a child name here; AddRowInChild and DeleteRowInChild take the
        /// same UID plus a row index.
        /// </summary>
        string GetChildName( string matrixUID );

        void AddRowInChild( string matrixUID, int row );

        void DeleteRowInChild( string matrixUID , int row);

        /// <summary>
        /// Returns a bool and also reports separately, through three out flags, for items,
        /// coproducts and scraps.
        /// </summary>
        bool HasBackflush(out bool items, out bool coprod, out bool scraps);

        /// <summary>
        /// The two overloads differ only by the element type of the out list, so the caller picks
        /// coproducts or scraps by the type of list variable it passes.
        /// </summary>
        void GetListOfChildsWithManualIsuueMethod( out List<IManufacturingOrderCoproducts> list );

        void GetListOfChildsWithManualIsuueMethod( out List<IManufacturingOrderScraps> list );

        IUDOChildBean GetChildBean( string childName, int lineId );
        IUDOChildBean GetChildBeans( string childName );
        void LoadToFormWithourRefreshingComboBoxes( SAPbouiCOM.Form form );
        void LoadToFormWithoutAnything( SAPbouiCOM.Form frm );
        void LoadToFormOnlyWithInOutItems( SAPbouiCOM.Form frm , bool operdt = true);
        void LoadToFormAferDataEvent( SAPbouiCOM.Form frm );
        bool IsInventoryItem( string itemCode );
        void RemoveRoutingChilds();
        void EnableDisableRevisions( SAPbouiCOM.Form frm, ManufacturingOrderStatus status, bool executeQuery = true );
    }

    struct ItemQty
    {
        public string ItemCode;
        public double Quantity;
    }

    struct ItemWhsRev
    {
        public string ItemCode;
        public string Revision;
        public string WhsCode;
    }

    struct ItemWhsRevRtg
    {
        public string ItemCode;
        public string Revision;
        public string WhsCode;
        public string RtgCode;
    }
    struct ItemRev
    {
        public string ItemCode;
        public string Revision;
    }

    struct ItemRevInformation
    {
        public string ItemName;
        public string RevisionName;
        public string InventoryUoM;
        public string DefaultWhs;
        public string ProcrmMthd;
        public bool IsInventoryItem;
        public bool AcpLoverQty;
    }

    struct ItemRevWhsSalesDateInformation
    {
        public string ItemCode;
        public string Revision;
        public string WhsCode;
        public int SalesOrderDe;
        public DateTime Date;
    }
}
