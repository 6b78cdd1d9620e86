/*
 * Adapts a SAPbobsCOM ExportProcesses COM object to the base layer's ExportProcesses interface.
 * Every export and lading-bill property reads and writes straight through to the wrapped COM
 * object, while Token is held only on the wrapper. The wrapped object arrives through the
 * constructor and can be read or replaced through the bridge's GetOriginalSapObject and
 * SetOriginalSapObject overrides. DisposeImp releases the COM object and clears the reference, so
 * the wrapper must not be used after that.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{

    [Wraps(WrapperType = typeof(SAPbobsCOM.ExportProcesses))]
    class ExportProcessesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ExportProcesses
    {

        /// <summary>
        /// Every forwarding property goes through this field, so once DisposeImp has set it to
        /// null, any property access throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.ExportProcesses exportprocesses;
        /// <summary>
        /// Stored only on the wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.ExportProcesses OriginalSapObject
        {
            get
            {
                return exportprocesses;
            }
            private set
            {
                exportprocesses = value;
            }
        }

        /// <summary>
        /// The argument is stored without a null check, so a null object only fails on the first
        /// property access.
        /// </summary>
        public ExportProcessesSap(SAPbobsCOM.ExportProcesses __exportprocesses)
        {
            exportprocesses = __exportprocesses;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Values pass through with no conversion or validation, so range checks and errors come
        /// from the COM object itself.
        /// </summary>
        public int ExportationDocumentTypeCode
        {
            get
            {
                return exportprocesses.ExportationDocumentTypeCode;
            }
            set
            {
                exportprocesses.ExportationDocumentTypeCode = value;
            }
        }

        public int ExportationDeclarationNumber
        {
            get
            {
                return exportprocesses.ExportationDeclarationNumber;
            }
            set
            {
                exportprocesses.ExportationDeclarationNumber = value;
            }
        }

        /// <summary>
        /// DateTime values go to the COM object unchanged, with no adjustment for time zone or
        /// date-only use.
        /// </summary>
        public System.DateTime ExportationDeclarationDate
        {
            get
            {
                return exportprocesses.ExportationDeclarationDate;
            }
            set
            {
                exportprocesses.ExportationDeclarationDate = value;
            }
        }

        public int ExportationNatureCode
        {
            get
            {
                return exportprocesses.ExportationNatureCode;
            }
            set
            {
                exportprocesses.ExportationNatureCode = value;
            }
        }

        public int ExportationRegistryNumber
        {
            get
            {
                return exportprocesses.ExportationRegistryNumber;
            }
            set
            {
                exportprocesses.ExportationRegistryNumber = value;
            }
        }

        public System.DateTime ExportationRegistryDate
        {
            get
            {
                return exportprocesses.ExportationRegistryDate;
            }
            set
            {
                exportprocesses.ExportationRegistryDate = value;
            }
        }

        public string LadingBillNumber
        {
            get
            {
                return exportprocesses.LadingBillNumber;
            }
            set
            {
                exportprocesses.LadingBillNumber = value;
            }
        }

        public System.DateTime LadingBillDate
        {
            get
            {
                return exportprocesses.LadingBillDate;
            }
            set
            {
                exportprocesses.LadingBillDate = value;
            }
        }

        public System.DateTime MerchandiseLeftCustomsDate
        {
            get
            {
                return exportprocesses.MerchandiseLeftCustomsDate;
            }
            set
            {
                exportprocesses.MerchandiseLeftCustomsDate = value;
            }
        }

        public int LadingBillTypeCode
        {
            get
            {
                return exportprocesses.LadingBillTypeCode;
            }
            set
            {
                exportprocesses.LadingBillTypeCode = value;
            }
        }

        public override void DisposeImp()
        {
            // The release must happen before the reference is cleared, since clearing it first
            // would leave nothing to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return exportprocesses;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time: an object that cannot convert to
            // ExportProcesses throws RuntimeBinderException, while null is stored as is.
            exportprocesses = (dynamic)newObject;
        }
    }
}
