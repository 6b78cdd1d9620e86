/*
 * Wraps a SAP business-partner Intrastat extension COM object behind the CylaLia
 * BPIntrastatExtension interface, passing each property read and write straight through to the
 * held object. The yes/no flag is converted between the two enum types on every access. Through
 * the base bridge's overrides, the wrapped object can be swapped or released. After DisposeImp the
 * field is null, so property access needs a live object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BPIntrastatExtension))]
    [Log("detailed")]
    class BPIntrastatExtensionSap : BaseCOMBridge, BPIntrastatExtension
    {
        #region Properties

        private SAPbobsCOM.BPIntrastatExtension bpintrastatextension;
        public SAPbobsCOM.BPIntrastatExtension OriginalSapObject { get => bpintrastatextension; private set => bpintrastatextension = value; }

        #endregion
        #region Constructors

        public BPIntrastatExtensionSap(SAPbobsCOM.BPIntrastatExtension __bpintrastatextension)
        {
            bpintrastatextension = __bpintrastatextension;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token { get => token; set => token = value; }

        /// <summary>
        /// CardCode is read-only here; no setter passes a value through to the COM object.
        /// </summary>
        public string CardCode => bpintrastatextension.CardCode;
        public int TransportMode { get => bpintrastatextension.TransportMode; set => bpintrastatextension.TransportMode = value; }
        public int Incoterms { get => bpintrastatextension.Incoterms; set => bpintrastatextension.Incoterms = value; }
        public int NatureOfTransactions { get => bpintrastatextension.NatureOfTransactions; set => bpintrastatextension.NatureOfTransactions = value; }
        public int StatisticalProcedure { get => bpintrastatextension.StatisticalProcedure; set => bpintrastatextension.StatisticalProcedure = value; }
        public int CustomsProcedure { get => bpintrastatextension.CustomsProcedure; set => bpintrastatextension.CustomsProcedure = value; }
        public int PortOfEntryOrExit { get => bpintrastatextension.PortOfEntryOrExit; set => bpintrastatextension.PortOfEntryOrExit = value; }
        public string DomesticOrForeignID { get => bpintrastatextension.DomesticOrForeignID; set => bpintrastatextension.DomesticOrForeignID = value; }
        /// <summary>
        /// Every get and set goes through Wrapper.ConvertEnum between the CylaLia and SAPbobsCOM
        /// BoYesNoEnum types, so the two enums must stay convertible.
        /// </summary>
        public BoYesNoEnum IntrastatRelevant { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(bpintrastatextension.IntrastatRelevant); set => bpintrastatextension.IntrastatRelevant = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        #endregion
        #region Dispose

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so GetOriginalSapObject
            // returns null afterwards.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return bpintrastatextension;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an unsuitable object fails at
            // this assignment rather than at a later property access.
            bpintrastatextension = (dynamic)newObject;
        }

        #endregion
    }
}
