/*
 * Exposes an e-way bill's dispatch, ship-to, transporter and expiry details by forwarding every
 * property read and write to the document_ewaybilldetails object, so these properties keep no
 * values of their own.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class Document_EWayBillDetailsSap : BaseCOMBridge, BaseLayer.DI.Document_EWayBillDetails
    {
        /// <summary>
        /// Each accessor goes to the wrapped object on every call and caches nothing, so changes
        /// made to that object elsewhere show here at once.
        /// </summary>
        public string DispatchFromPlace { get => document_ewaybilldetails.DispatchFromPlace; set => document_ewaybilldetails.DispatchFromPlace = value; }
        public string ShipToPlace { get => document_ewaybilldetails.ShipToPlace; set => document_ewaybilldetails.ShipToPlace = value; }
        public string TransporterID { get => document_ewaybilldetails.TransporterID; set => document_ewaybilldetails.TransporterID = value; }
        public string TransporterName { get => document_ewaybilldetails.TransporterName; set => document_ewaybilldetails.TransporterName = value; }
        /// <summary>
        /// The date passes through unchanged, with no conversion or range check here.
        /// </summary>
        public DateTime EWayBillExpirationDate { get => document_ewaybilldetails.EWayBillExpirationDate; set => document_ewaybilldetails.EWayBillExpirationDate = value; }
        /// <summary>
        /// Forwarded separately from TransporterID, so setting one does not update the other.
        /// </summary>
        public int TransporterEntry { get => document_ewaybilldetails.TransporterEntry; set => document_ewaybilldetails.TransporterEntry = value; }
    }
}
