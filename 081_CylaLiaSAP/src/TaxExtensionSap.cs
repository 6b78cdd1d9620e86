using CylaLia.Core.Messaging;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Initializer;
using CylaLia.SAP.Wrapper;
using System;
using C=CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{
    partial class TaxExtensionSap : BaseCOMBridge, C.TaxExtension, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Each TaxId property passes straight through to the wrapped taxextension record with no
        /// caching, trimming or null handling, so a value written here is what the record holds and
        /// a read always reflects the record's current state.
        /// </summary>
        public string TaxId3
        {
            get { return taxextension.TaxId3; }
            // Validation of the assigned text is left to the underlying record.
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
