/*
 * Passes bill-to state GST code, ship-to address, zip, state GST code and main HSN entry straight
 * through to the wrapped document_ewaybilldetails object. Each getter returns that object's value
 * and each setter stores the given value there unchanged, so this class keeps no copy of its own.
 */
namespace CylaLia.SAP
{
    internal partial class Document_EWayBillDetailsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.Document_EWayBillDetails
    {
        public string BillToStateGSTCode
        {
            get
            {
                return document_ewaybilldetails.BillToStateGSTCode;
            }
            set
            {
                document_ewaybilldetails.BillToStateGSTCode = value;
            }
        }

        /// <summary>
        /// Address lines pass through as given, with no trimming, null check or length check here.
        /// </summary>
        public string ShipToAddress1
        {
            get
            {
                return document_ewaybilldetails.ShipToAddress1;
            }
            set
            {
                document_ewaybilldetails.ShipToAddress1 = value;
            }
        }

        public string ShipToAddress2
        {
            get
            {
                return document_ewaybilldetails.ShipToAddress2;
            }
            set
            {
                document_ewaybilldetails.ShipToAddress2 = value;
            }
        }

        public string ShipToZipCode
        {
            get
            {
                return document_ewaybilldetails.ShipToZipCode;
            }
            set
            {
                document_ewaybilldetails.ShipToZipCode = value;
            }
        }

        public string ShipToStateGSTCode
        {
            get
            {
                return document_ewaybilldetails.ShipToStateGSTCode;
            }
            set
            {
                document_ewaybilldetails.ShipToStateGSTCode = value;
            }
        }

        /// <summary>
        /// This is the only int in this part; it passes through as a number with no parsing or
        /// range check.
        /// </summary>
        public int MainHSNEntry
        {
            get
            {
                return document_ewaybilldetails.MainHSNEntry;
            }
            set
            {
                document_ewaybilldetails.MainHSNEntry = value;
            }
        }
    }
}
