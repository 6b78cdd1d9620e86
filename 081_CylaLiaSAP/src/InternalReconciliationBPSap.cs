/*
 * Wraps a SAPbobsCOM internal business-partner reconciliation COM object behind the
 * CylaLia.BaseLayer DI interface. Each interface member forwards to the wrapped object. The XML
 * file export and the XML file and string imports then pass the object and the method name to the
 * base class's Execute. DisposeImp releases the COM reference. GetOriginalSapObject and
 * SetOriginalSapObject let the base class read or swap the wrapped object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationBP))]
    internal class InternalReconciliationBPSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InternalReconciliationBP
    {
        /// <summary>
        /// The wrapped COM object. DisposeImp sets it to null, so any member called after disposal
        /// throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.InternalReconciliationBP internalreconciliationbp;
        public SAPbobsCOM.InternalReconciliationBP OriginalSapObject
        {
            get { return internalreconciliationbp; }
            private set
            {
                internalreconciliationbp = value;
            }
        }

        public InternalReconciliationBPSap(SAPbobsCOM.InternalReconciliationBP __internalreconciliationbp)
        {
            internalreconciliationbp = __internalreconciliationbp;
        }

        /// <summary>
        /// Token is only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;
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
        #region CallInterface
        public string BPCode { get { return internalreconciliationbp.BPCode; } set { internalreconciliationbp.BPCode = value; } }
        public void ToXMLFile(string bstrFileName)
        {
            internalreconciliationbp.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns. ToXMLString and GetXMLSchema return
            // their result without this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var returnValue = internalreconciliationbp.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()            
        {
            var returnValue = internalreconciliationbp.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            internalreconciliationbp.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            internalreconciliationbp.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared through the private
            // setter, so the wrapper no longer points at the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override dynamic GetOriginalSapObject()
        {
            var returnValue = internalreconciliationbp;
            return returnValue;
        }

        /// <summary>
        /// The dynamic argument is converted to SAPbobsCOM.InternalReconciliationBP on assignment,
        /// so a value of another type fails here at run time.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            internalreconciliationbp = newObject;
        }
    }
}
