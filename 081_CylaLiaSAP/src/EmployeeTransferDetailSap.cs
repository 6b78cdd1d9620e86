/*
 * Adapts an SAP DI API EmployeeTransferDetail COM object to the base-layer EmployeeTransferDetail
 * interface by forwarding each property and method to the wrapped object held in one field. The
 * Status enum is converted between the SAP and base-layer enum types in both directions. The XML
 * loading and file-saving methods call the COM method first and then pass the object and the
 * method name to the inherited Execute. DisposeImp releases the COM object and clears the field,
 * so members must not be used after disposal.
 */
using SAPbobsCOM;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeTransferDetail))]
    class EmployeeTransferDetailSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeTransferDetail
    {
        /// <summary>
        /// Every property reads and writes through this reference, so after DisposeImp sets it to
        /// null any member access throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.EmployeeTransferDetail employeetransferdetail;

        public SAPbobsCOM.EmployeeTransferDetail OriginalSapObject
        {
            get
            {
                return employeetransferdetail;
            }
            private set
            {
                employeetransferdetail = value;
            }
        }

        public EmployeeTransferDetailSap(SAPbobsCOM.EmployeeTransferDetail __employeetransferdetail)
        {
            employeetransferdetail = __employeetransferdetail;
        }

        /// <summary>
        /// The token is kept only in this wrapper and is never passed to the SAP object.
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
        /// <summary>
        /// This property is read-only because it has no setter on this interface.
        /// </summary>
        public int TransferID
        {
            get
            {
                return employeetransferdetail.TransferID;
            }
        }
        public int EmployeeID
        {
            get
            {
                return employeetransferdetail.EmployeeID;
            }
            set
            {
                employeetransferdetail.EmployeeID = value;
            }
        }
        public DateTime TransferedDate
        {
            get
            {
                return employeetransferdetail.TransferedDate;
            }
            set
            {
                employeetransferdetail.TransferedDate = value;
            }
        }
        public DateTime TransferedTime
        {
            get
            {
                return employeetransferdetail.TransferedTime;
            }
            set
            {
                employeetransferdetail.TransferedTime = value;
            }
        }
        public CylaLia.BaseLayer.DI.EmployeeTransferProcessingStatusEnum Status
        {
            get
            {
                // ConvertEnum maps the SAP status to the base-layer enum on read, and the setter
                // maps it back the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EmployeeTransferProcessingStatusEnum>(employeetransferdetail.Status);
            }
            set
            {
                employeetransferdetail.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeeTransferProcessingStatusEnum>(value);
            }
        }
        public string Comment
        {
            get
            {
                return employeetransferdetail.Comment;
            }
            set
            {
                employeetransferdetail.Comment = value;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            employeetransferdetail.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call succeeds, and it receives the method name so
            // that the base class knows which operation has just completed.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the file and load methods, this method and GetXMLSchema return the COM result
        /// directly without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return employeetransferdetail.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return employeetransferdetail.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            employeetransferdetail.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            employeetransferdetail.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The COM object is released first, and then the reference is cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return (object)employeetransferdetail;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so passing an object of the wrong
            // type fails only when this assignment runs.
            employeetransferdetail = (dynamic)newObject;
        }
    }
}
