/*
 * Adapts an SAPbobsCOM RclRecurringTransactionParams COM object to the
 * RclRecurringTransactionParams interface by holding the COM object in one field and forwarding
 * property and XML calls to it. Every forwarding member reads that field at call time, so an
 * object swapped in through SetOriginalSapObject serves all later calls. Loading XML and writing
 * to a file are each followed by BaseCOMBridge's Execute on the same object, while string and
 * schema exports return the COM result directly. Disposal releases the COM object and clears the
 * field.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.RclRecurringTransactionParams))]
    class RclRecurringTransactionParamsSap : BaseCOMBridge, RclRecurringTransactionParams
    {
        /// <summary>
        /// Held only in this wrapper; no member passes it to the COM object.
        /// </summary>
        private string token;
        private SAPbobsCOM.RclRecurringTransactionParams rclrecurringtransactionparams;

        public SAPbobsCOM.RclRecurringTransactionParams OriginalSapObject
        {
            get
            {
                return rclrecurringtransactionparams;
            }

            private set
            {
                rclrecurringtransactionparams = value;
            }
        }


        public RclRecurringTransactionParamsSap(SAPbobsCOM.RclRecurringTransactionParams __rclrecurringtransactionparams)
        {
            rclrecurringtransactionparams = __rclrecurringtransactionparams;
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

        public int TransactionID
        {
            get
            {
                return rclrecurringtransactionparams.TransactionID;
            }

            set
            {
                rclrecurringtransactionparams.TransactionID = value;
            }
        }

        public DateTime PlannedDate
        {
            get
            {
                return rclrecurringtransactionparams.PlannedDate;
            }

            set
            {
                rclrecurringtransactionparams.PlannedDate = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            rclrecurringtransactionparams.ToXMLFile(bstrFileName);
            // Runs after the COM call has finished, with the wrapped object and the method name as
            // a string; FromXMLFile and FromXMLString follow the same order.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return rclrecurringtransactionparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return rclrecurringtransactionparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            rclrecurringtransactionparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            rclrecurringtransactionparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases through the property and then clears the reference with the private setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #region GetOriginalSapObject
        public override object GetOriginalSapObject()
        {
            return rclrecurringtransactionparams;
        }
        #endregion GetOriginalSapObject

        #region SetOriginalSapObject
        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion from dynamic happens at runtime, so an object that cannot convert to
            // the COM interface throws at this assignment.
            rclrecurringtransactionparams = (dynamic)newObject;
        }
        #endregion SetOriginalSapObject
    }
}
