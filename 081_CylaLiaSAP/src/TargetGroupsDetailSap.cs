/*
 * Wraps one SAP Business One COM target-group detail record behind the base-layer
 * TargetGroupsDetail interface. Each property forwards to the wrapped COM object, casting its
 * values to string, and ActiveStatus is converted into the base-layer enum. The XML import and
 * export methods forward to the COM object, and three of them then call Execute with the method's
 * name. DisposeImp releases the COM object and clears the shared field, so no member may be used
 * after disposal.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.TargetGroupsDetail))]
    class TargetGroupsDetailSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TargetGroupsDetail {
        #region Members

        /// <summary>
        /// The only wrapped instance, read by every property and method; it is null after
        /// DisposeImp, so any later access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TargetGroupsDetail targetgroupsdetail;

        /// <summary>
        /// Shares the backing field above, so clearing it in DisposeImp also clears what every
        /// property reads.
        /// </summary>
        public SAPbobsCOM.TargetGroupsDetail OriginalSapObject {
            get { return targetgroupsdetail; }
            private set { targetgroupsdetail = value; }
        }

        #endregion
        /// <summary>
        /// The argument is stored with no null check, so a null only fails on the first member
        /// access.
        /// </summary>
        public TargetGroupsDetailSap(SAPbobsCOM.TargetGroupsDetail __targetgroupsdetail) {

            targetgroupsdetail = __targetgroupsdetail;

        }

        #region Properties


        /// <summary>
        /// Held only in this wrapper and never passed to the COM object, so it does not appear in
        /// ToXMLString output or survive FromXMLString.
        /// </summary>
        private string token;

	    public string Token
	    {
		    get { return token; }
		    set { token = value; }
	    }


        /// <summary>
        /// This and GroupCode, Industry, ActiveStatus and Address have no setters and can only be
        /// read through this wrapper.
        /// </summary>
        public string TargetGroupCode {
            get { return (string)targetgroupsdetail.TargetGroupCode; }
        }
        
        public string BusinessPartnerCode {
            get { return (string)targetgroupsdetail.BusinessPartnerCode; }
            set { targetgroupsdetail.BusinessPartnerCode = value; }
        }
        
        public string BusinessPartnerName {
            get { return (string)targetgroupsdetail.BusinessPartnerName; }
            set { targetgroupsdetail.BusinessPartnerName = value; }
        }
        
        public string GroupCode {
            get { return (string)targetgroupsdetail.GroupCode; }
        }
        
        public string Industry {
            get { return (string)targetgroupsdetail.Industry; }
        }
        
        public BaseLayer.DI.TargetGroupsDetailStatusEnum ActiveStatus {
            // The COM value is boxed to object before Wrapper.ConvertEnum maps it to the
            // base-layer enum.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.TargetGroupsDetailStatusEnum>((object)targetgroupsdetail.ActiveStatus); }
        }
        
        public string ContactPerson {
            get { return (string)targetgroupsdetail.ContactPerson; }
            set { targetgroupsdetail.ContactPerson = value; }
        }
        
        public string Title {
            get { return (string)targetgroupsdetail.Title; }
            set { targetgroupsdetail.Title = value; }
        }
        
        public string Position {
            get { return (string)targetgroupsdetail.Position; }
            set { targetgroupsdetail.Position = value; }
        }
        
        public string E_Mail {
            get { return (string)targetgroupsdetail.E_Mail; }
            set { targetgroupsdetail.E_Mail = value; }
        }
        
        public string Telephone {
            get { return (string)targetgroupsdetail.Telephone; }
            set { targetgroupsdetail.Telephone = value; }
        }
        
        public string MobilePhone {
            get { return (string)targetgroupsdetail.MobilePhone; }
            set { targetgroupsdetail.MobilePhone = value; }
        }
        
        public string Fax {
            get { return (string)targetgroupsdetail.Fax; }
            set { targetgroupsdetail.Fax = value; }
        }
        
        public string Address {
            get { return (string)targetgroupsdetail.Address; }
        }
        
        public string Street {
            get { return (string)targetgroupsdetail.Street; }
            set { targetgroupsdetail.Street = value; }
        }
        
        public string Block {
            get { return (string)targetgroupsdetail.Block; }
            set { targetgroupsdetail.Block = value; }
        }
        
        public string City {
            get { return (string)targetgroupsdetail.City; }
            set { targetgroupsdetail.City = value; }
        }
        
        public string ZipCode {
            get { return (string)targetgroupsdetail.ZipCode; }
            set { targetgroupsdetail.ZipCode = value; }
        }
        
        public string County {
            get { return (string)targetgroupsdetail.County; }
            set { targetgroupsdetail.County = value; }
        }
        
        public string State {
            get { return (string)targetgroupsdetail.State; }
            set { targetgroupsdetail.State = value; }
        }
        
        public string Country {
            get { return (string)targetgroupsdetail.Country; }
            set { targetgroupsdetail.Country = value; }
        }
        
        public string Building {
            get { return (string)targetgroupsdetail.Building; }
            set { targetgroupsdetail.Building = value; }
        }
        
        #endregion Properties
        

        #region Methods
                                                
        public void ToXMLFile(string bstrFileName) {
            targetgroupsdetail.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns; if that call throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        
        public string ToXMLString() {
            // Returns the COM result directly, with no Execute call, as GetXMLSchema does.
            return targetgroupsdetail.ToXMLString();
        }
        
        public string GetXMLSchema() {
            return targetgroupsdetail.GetXMLSchema();
        }
        
        public void FromXMLFile(string bstrFileName) {
            targetgroupsdetail.FromXMLFile(bstrFileName);
            // Loading overwrites the COM object's fields, so values set through this wrapper's
            // setters beforehand may be replaced.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        
        public void FromXMLString(string bstrXML) {
            targetgroupsdetail.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        
        #endregion Methods

        #region Dispose implementation

        public override void DisposeImp() {
            // The release must come before the field is cleared, because clearing it first would
            // hand ReleaseCOMObject a null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #endregion

        #region IBaseSap Impl
        public override object GetOriginalSapObject() {
            return targetgroupsdetail;
        }

        public override void SetOriginalSapObject(object newObject) {
            // The dynamic cast is checked only at run time, so an object that cannot convert to
            // TargetGroupsDetail throws there. A null is stored as is.
            targetgroupsdetail = (dynamic)newObject;
        }

        #endregion
    }
}
