/*
 * Adapts a SAPbobsCOM BlanketAgreement COM object to the CylaLia.BaseLayer.DI.BlanketAgreement
 * interface by holding that object and forwarding each property read and write straight to it. The
 * constructor must supply the COM object before any forwarding property is used, since each one
 * dereferences it. Token is the exception: it is stored in this wrapper only and never reaches the
 * COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreement))]
    partial class BlanketAgreementSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BlanketAgreement
    {
        SAPbobsCOM.BlanketAgreement blanketagreement;

        CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLines blanketagreements_itemslines;
        CylaLia.BaseLayer.DI.Fields userfields;

        public SAPbobsCOM.BlanketAgreement OriginalSapObject
        {
            get { return blanketagreement; }
            private set { blanketagreement = value; }
        }
        public BlanketAgreementSap(SAPbobsCOM.BlanketAgreement __blanketagreement)
        {
            blanketagreement = __blanketagreement;
        }

        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int AgreementNo
        {
            // Get-only here, so callers of this wrapper cannot assign the agreement number.
            get { return blanketagreement.AgreementNo; }
        }


        public string BPCode
        {
            get { return blanketagreement.BPCode; }
            set {  blanketagreement.BPCode=value; }
        }


        public string BPName
        {
            // Only a getter is exposed, so the name cannot be set through this wrapper.
            get { return blanketagreement.BPName; }
        }


        public int ContactPersonCode
        {
            get { return blanketagreement.ContactPersonCode; }
            set { blanketagreement.ContactPersonCode=value; }
        }


        public System.DateTime StartDate
        {
            get { return blanketagreement.StartDate; }
            set { blanketagreement.StartDate=value; }
        }
    }
}
