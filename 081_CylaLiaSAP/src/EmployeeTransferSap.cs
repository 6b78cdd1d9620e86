/*
 * Wraps a SAP Business One COM EmployeeTransfer object behind the EmployeeTransfer interface,
 * forwarding almost every property read and write straight to the COM object. The details
 * collection is wrapped lazily on first read and registered in the base class's disposables list.
 * File export and both XML imports call the COM method and then pass the COM object and method
 * name to Execute. DisposeImp releases the COM object, and the Get/SetOriginalSapObject overrides
 * expose or swap it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeTransfer))]
    class EmployeeTransferSap : BaseCOMBridge, EmployeeTransfer
    {
        private SAPbobsCOM.EmployeeTransfer employeetransfer;
        public SAPbobsCOM.EmployeeTransfer OriginalSapObject
        {
            get { return employeetransfer; }
            private set { employeetransfer = value; }
        }
        private string mem;
        public EmployeeTransferSap(SAPbobsCOM.EmployeeTransfer __employeetransfer)
        {
            this.employeetransfer = __employeetransfer;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        public string Token { get => mem; set => mem = value; }
        public int TransferID { get => employeetransfer.TransferID; set => employeetransfer.TransferID = value; }
        public DateTime TransStartDate { get => employeetransfer.TransStartDate; set => employeetransfer.TransStartDate = value; }
        public DateTime TransStartTime { get => employeetransfer.TransStartTime; set => employeetransfer.TransStartTime = value; }
        public DateTime TransEndDate { get => employeetransfer.TransEndDate; set => employeetransfer.TransEndDate = value; }
        public DateTime TransEndTime { get => employeetransfer.TransEndTime; set => employeetransfer.TransEndTime = value; }
        /// <summary>
        /// Status is converted between the wrapper's enum and the SAP enum in both directions
        /// through ConvertEnum.
        /// </summary>
        public EmployeeTransferStatusEnum Status { get => Wrapper.Wrapper.ConvertEnum<EmployeeTransferStatusEnum>(employeetransfer.Status); set => employeetransfer.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeeTransferStatusEnum>(value); }
        public string Comment { get => employeetransfer.Comment; set => employeetransfer.Comment = value; }

        private EmployeeTransferDetails employeetransferdetails;
        public EmployeeTransferDetails EmployeeTransferDetails
        {
            get
            {
                // The details wrapper is built only on first read and cached, so later reads
                // return the same instance.
                if (employeetransferdetails == null)
                {
                    employeetransferdetails = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransferDetails>(employeetransfer.EmployeeTransferDetails, this);
                    // The delegate reads this.employeetransfer when it runs rather than when it is
                    // created, so it reaches whichever COM object is set at that time.
                    disposables.Add(new DisposeDecriptor() { BaseObject = this.employeetransferdetails, NameProperty = "EmployeeTransferDetails", GetOriginSAPValueMethod = () => { return this.employeetransfer.EmployeeTransferDetails; } });
                }
                return employeetransferdetails;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            employeetransfer.ToXMLFile(bstrFileName);
            // Execute runs only after the COM export returns, so it is skipped if the export
            // throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return employeetransfer.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return employeetransfer.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            employeetransfer.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            employeetransfer.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Nulling the field after release makes GetOriginalSapObject return null instead of
            // the released COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return employeetransfer;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A newObject of another type throws InvalidCastException, and the cached details
            // wrapper is not rebuilt here.
            employeetransfer = (SAPbobsCOM.EmployeeTransfer)newObject;
        }
    }
}
