/*
 * Exposes the transportation, confirmation, import-file, summary-type and contact-person fields of
 * a SAPbobsCOM document through the CylaLia Documents interface. Every getter and setter reads or
 * writes the wrapped documents object directly. Integers pass through unchanged, and enums are
 * converted both ways by Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;


namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        /// <retval>int</retval>
        public int TransportationCode
        {
            get { return documents.TransportationCode; }
            set { documents.TransportationCode = value; }
        }

        /// <retval>BoYesNoEnum</retval>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Confirmed
        {
            // Conversion runs on every get and set and nothing is cached here, so a read reflects
            // the COM object's current value.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(documents.Confirmed); }
            set
            {
                documents.Confirmed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <retval>int</retval>
        public int ImportFileNum
        {
            get { return documents.ImportFileNum; }
            set { documents.ImportFileNum = value; }
        }

        /// <retval>BoDocSummaryTypes</retval>
        public CylaLia.BaseLayer.DI.BoDocSummaryTypes SummeryType
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDocSummaryTypes>(documents.SummeryType); }
            // The setter converts to the SAPbobsCOM enum before assigning, mirroring the getter's
            // conversion.
            set { documents.SummeryType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocSummaryTypes>(value); }
        }

        /// <retval>int</retval>
        public int ContactPersonCode
        {
            get { return documents.ContactPersonCode; }
            set { documents.ContactPersonCode = value; }
        }

    }
}
