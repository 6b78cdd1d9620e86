/*
 * Wraps an SAP Business One DI API recurring transaction COM object behind the
 * RclRecurringTransaction interface. Read-only properties and XML calls forward straight to the
 * held COM object. The XML file exports and the file or string imports then pass that object and
 * the method name to the base class Execute. DisposeImp releases the COM object and clears the
 * reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;


namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.RclRecurringTransaction))]
    class RclRecurringTransactionSap : BaseCOMBridge, RclRecurringTransaction
    {
        private SAPbobsCOM.RclRecurringTransaction rclrecurringtransaction;
        /// <summary>
        /// Only stored and returned through Token; nothing else in this class reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.RclRecurringTransaction OriginalSapObject
        { get { return rclrecurringtransaction; } private set { rclrecurringtransaction = value; } }
        public RclRecurringTransactionSap(SAPbobsCOM.RclRecurringTransaction __rclrecurringtransaction)
        {
            rclrecurringtransaction = __rclrecurringtransaction;
        }


        public string Token { get { return token; } set { token = value; } }

        public int TransactionID => rclrecurringtransaction.TransactionID;

        public int TemplateID => rclrecurringtransaction.TemplateID;

        public int Instance => rclrecurringtransaction.Instance;

        public DateTime PlannedDate => rclrecurringtransaction.PlannedDate;

        /// <summary>
        /// Converted through Wrapper.ConvertEnum on every read, so the interface exposes the local
        /// enum rather than the SAPbobsCOM one.
        /// </summary>
        public RclRecurringTransactionStatusEnum Status => Wrapper.Wrapper.ConvertEnum<RclRecurringTransactionStatusEnum>(rclrecurringtransaction.Status);

        public string DocType => rclrecurringtransaction.DocType;

        public int DocEntry => rclrecurringtransaction.DocEntry;

        public void ToXMLFile(string bstrFileName)
        {
            rclrecurringtransaction.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if that call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file export and the imports, this returns the COM result without calling
            // Execute.
            return rclrecurringtransaction.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return rclrecurringtransaction.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            rclrecurringtransaction.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            rclrecurringtransaction.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, property reads dereference null and throw a NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return rclrecurringtransaction;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at runtime, so an object of another type fails here
            // and not at compile time.
            rclrecurringtransaction = (dynamic)newObject;
        }
    }
}
