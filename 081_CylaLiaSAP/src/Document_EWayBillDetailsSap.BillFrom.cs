/*
 * Exposes the e-way bill number and date, the vehicle number, and the bill-from name, GSTIN and
 * state GST code as read-write properties that pass straight through to the
 * document_ewaybilldetails object. Nothing is checked, converted or cached here, so each get
 * returns that object's current value and each set writes to it at once.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class Document_EWayBillDetailsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_EWayBillDetails
    {
        public string VehicleNo
        {
            get
            {
                // None of these accessors checks document_ewaybilldetails, so if it is null every
                // get or set throws a NullReferenceException.
                return document_ewaybilldetails.VehicleNo;
            }
            set{
                document_ewaybilldetails.VehicleNo = value;
            }
        }

        public string EWayBillNo
        {
            get
            {
                return document_ewaybilldetails.EWayBillNo;
            }
            set
            {
                document_ewaybilldetails.EWayBillNo = value;
            }
        }

        public DateTime EWayBillDate
        {
            get
            {
                return document_ewaybilldetails.EWayBillDate;
            }
            set
            {
                // The DateTime goes through unchanged, including any time part the caller sets.
                document_ewaybilldetails.EWayBillDate = value;
            }
        }

        public string BillFromName
        {
            get
            {
                return document_ewaybilldetails.BillFromName;
            }
            set
            {
                document_ewaybilldetails.BillFromName = value;
            }
        }

        public string BillFromGSTIN
        {
            get
            {
                return document_ewaybilldetails.BillFromGSTIN;
            }
            set
            {
                document_ewaybilldetails.BillFromGSTIN = value;
            }
        }

        public string BillFromStateGSTCode
        {
            get
            {
                return document_ewaybilldetails.BillFromStateGSTCode;
            }
            set
            {
                document_ewaybilldetails.BillFromStateGSTCode = value;
            }
        }
    }
}
