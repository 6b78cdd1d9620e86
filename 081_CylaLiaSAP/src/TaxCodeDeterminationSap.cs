/*
 * Wraps a SAPbobsCOM TaxCodeDetermination COM object behind the CylaLia TaxCodeDetermination
 * interface, passing each property read and write straight to the held object. Enum properties are
 * converted between the SAP and CylaLia enum types in both directions. Token is stored in the
 * wrapper itself and never touches the COM object.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDetermination))]
    internal partial class TaxCodeDeterminationSap: BaseCOMBridge, TaxCodeDetermination, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every forwarding property reads through this field, so it must be non-null before any
        /// member other than Token is used.
        /// </summary>
        private SAPbobsCOM.TaxCodeDetermination taxcodedetermination;
        private string tokenValue;
        public SAPbobsCOM.TaxCodeDetermination OriginalSapObject
        {
            get { return taxcodedetermination; }
            private set { taxcodedetermination = value; }
        }

        public TaxCodeDeterminationSap(SAPbobsCOM.TaxCodeDetermination __taxcodedetermination)
        {
            taxcodedetermination = __taxcodedetermination;
        }
        public string Token
        {
            get { return tokenValue ; }
            set { tokenValue = value; }
        }
	
				
        public int DocEntry
        {
            // Read-only here, because no setter passes DocEntry through to the COM object.
            get { return taxcodedetermination.DocEntry; }
        }


        public int LineNumber
        {
            get { return taxcodedetermination.LineNumber; }
            set { taxcodedetermination.LineNumber = value; }
        }


        public CylaLia.BaseLayer.DI.BoTCDDocumentTypeEnum DocumentType
        {
            // The getter converts the SAP enum to the CylaLia enum, and the setter converts back
            // before assigning.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoTCDDocumentTypeEnum>(taxcodedetermination.DocumentType); }
            set { taxcodedetermination.DocumentType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTCDDocumentTypeEnum>(value); }
        }
    }
}
