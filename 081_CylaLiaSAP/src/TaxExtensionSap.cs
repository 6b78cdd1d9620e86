/*
 * Wraps an SAPbobsCOM TaxExtension COM object behind the C.TaxExtension interface. The nine TaxId
 * properties pass each read and write straight through to that object. Token is held only on the
 * wrapper, and the raw object stays reachable through OriginalSapObject.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using C=CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxExtension))]
    partial class TaxExtensionSap : BaseCOMBridge, C.TaxExtension, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The wrapped COM object. The constructor sets it, and every TaxId property reads it, so
        /// none of those properties store a value of their own.
        /// </summary>
        private SAPbobsCOM.TaxExtension taxextension;
        /// <summary>
        /// Kept on this wrapper alone; it is never copied to the COM object.
        /// </summary>
        private string token;
        private C.UserFields userfields;

        public SAPbobsCOM.TaxExtension OriginalSapObject
        {
            get { return taxextension; }
            private set { taxextension = value; }
        }

        /// <summary>
        /// There is no null check here, so passing null makes every later TaxId access throw
        /// NullReferenceException.
        /// </summary>
        public TaxExtensionSap(SAPbobsCOM.TaxExtension __taxextension)
        {
            taxextension = __taxextension;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// A set takes effect on the wrapped object at once, with no local buffering.
        /// </summary>
        public string TaxId0
        {
            get { return taxextension.TaxId0; }
            set { taxextension.TaxId0 = value; }
        }

        public string TaxId1
        {
            get { return taxextension.TaxId1; }
            set { taxextension.TaxId1 = value; }
        }

        public string TaxId2
        {
            get { return taxextension.TaxId2; }
            set { taxextension.TaxId2 = value; }
        }

        public string TaxId3
        {
            get { return taxextension.TaxId3; }
            set { taxextension.TaxId3 = value; }
        }

        public string TaxId4
        {
            get { return taxextension.TaxId4; }
            set { taxextension.TaxId4 = value; }
        }

        public string TaxId5
        {
            get { return taxextension.TaxId5; }
            set { taxextension.TaxId5 = value; }
        }

        public string TaxId6
        {
            get { return taxextension.TaxId6; }
            set { taxextension.TaxId6 = value; }
        }

        public string TaxId7
        {
            get { return taxextension.TaxId7; }
            set { taxextension.TaxId7 = value; }
        }

        public string TaxId8
        {
            get { return taxextension.TaxId8; }
            set { taxextension.TaxId8 = value; }
        }
    }
}
