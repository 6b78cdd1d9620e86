/*
 * Adapts an SAP Business One DI API ImportProcesses COM object to the CylaLia ImportProcesses
 * interface by forwarding each data property to the wrapped object. The wrapped instance is
 * supplied at construction, can be read or replaced through the base-class hooks, and is released
 * on disposal. After disposal the field is null, so any further property access throws a
 * NullReferenceException.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ImportProcesses))]
    internal class ImportProcessesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ImportProcesses
    {
        /// <summary>
        /// This is the single backing field for the wrapped COM object. OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or write it, and every forwarding
        /// property goes through it, so no values are cached here.
        /// </summary>
        private SAPbobsCOM.ImportProcesses importprocesses;
        /// <summary>
        /// The token is held only in this wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;

        public SAPbobsCOM.ImportProcesses OriginalSapObject
        {
            get { return importprocesses; }
            private set { importprocesses = value; }
        }

        public ImportProcessesSap(SAPbobsCOM.ImportProcesses __importprocesses)
        {
            importprocesses = __importprocesses;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Each property below reads and writes directly on the wrapped object, so a change reaches
        /// it at once rather than being buffered.
        /// </summary>
        public string ImportationDocumentTypeCode
        {
            get { return importprocesses.ImportationDocumentTypeCode; }
            set { importprocesses.ImportationDocumentTypeCode = value; }
        }

        public string ImportationDocumentNumber
        {
            get { return importprocesses.ImportationDocumentNumber; }
            set { importprocesses.ImportationDocumentNumber = value; }
        }

        public DateTime DateOfRegistry_DI_DSI_DA
        {
            get { return importprocesses.DateOfRegistry_DI_DSI_DA; }
            set { importprocesses.DateOfRegistry_DI_DSI_DA = value; }
        }

        public DateTime CustomsClearanceDate
        {
            get { return importprocesses.CustomsClearanceDate; }
            set { importprocesses.CustomsClearanceDate = value; }
        }

        public string DrawbackRegimeConcessionAccountNumber
        {
            get { return importprocesses.DrawbackRegimeConcessionAccountNumber; }
            set { importprocesses.DrawbackRegimeConcessionAccountNumber = value; }
        }

        public string AdditionalNumber
        {
            get { return importprocesses.AdditionalNumber; }
            set { importprocesses.AdditionalNumber = value; }
        }

        public double AdditionalItemDiscountValue
        {
            get { return importprocesses.AdditionalItemDiscountValue; }
            set { importprocesses.AdditionalItemDiscountValue = value; }
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the field after release stops GetOriginalSapObject from handing out the
            // released COM reference.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return importprocesses;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an argument of another type
            // is only rejected when this line executes.
            importprocesses = (dynamic) newObject;
        }
    }
}
