/*
 * Exposes the transport fields of an e-way bill record as properties that pass every read and
 * write straight through to the wrapped document_ewaybilldetails object, holding no state of their
 * own. Each setter carries PostSharp's Log aspect, so assignments are traced while reads are not.
 */
using System;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class Document_EWayBillDetailsSap : BaseCOMBridge, Document_EWayBillDetails
    {
        public string DocumentType
        {
            // Logging sits on the setter only, so reads stay untraced; the same pattern repeats
            // for each property below.
            [Log]
            set
            {
                document_ewaybilldetails.DocumentType = value;
            }
            get
            {
                return document_ewaybilldetails.DocumentType;
            }
        }

        /// <summary>
        /// The mode is a raw integer with no range check here, so any value reaches the wrapped
        /// object unchanged.
        /// </summary>
        public int TransportationMode
        {
            [Log]
            set
            {
                document_ewaybilldetails.TransportationMode = value;
            }
            get
            {
                return document_ewaybilldetails.TransportationMode;
            }
        }

        /// <summary>
        /// No validation or conversion happens here; a negative or NaN distance is forwarded as
        /// given.
        /// </summary>
        public double Distance
        {
            [Log]
            set
            {
                document_ewaybilldetails.Distance = value;
            }
            get
            {
                return document_ewaybilldetails.Distance;
            }
        }

        public string TransporterDocNo
        {
            [Log]
            set
            {
                document_ewaybilldetails.TransporterDocNo = value;
            }
            get
            {
                return document_ewaybilldetails.TransporterDocNo;
            }
        }

        public DateTime TransporterDocDate
        {
            [Log]
            set
            {
                document_ewaybilldetails.TransporterDocDate = value;
            }
            get
            {
                return document_ewaybilldetails.TransporterDocDate;
            }
        }

        public string VehicleType
        {
            [Log]
            set
            {
                document_ewaybilldetails.VehicleType = value;
            }
            get
            {
                return document_ewaybilldetails.VehicleType;
            }
        }
    }
}
