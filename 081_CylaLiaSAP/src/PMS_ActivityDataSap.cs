/*
 * Wraps an SAPbobsCOM PMS_ActivityData COM object behind the BaseLayer.DI.PMS_ActivityData
 * interface, forwarding each property and XML call to the held object. The COM reference lives in
 * one field that the base class can read and replace through GetOriginalSapObject and
 * SetOriginalSapObject. The user-fields wrapper is built lazily and registered in disposables with
 * a callback that re-reads the COM property. DisposeImp releases the COM object and clears that
 * reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using BaseLayer = CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_ActivityData))]
    class PMS_ActivityDataSap : BaseCOMBridge, BaseLayer.DI.PMS_ActivityData
    {
        /// <summary>
        /// The single reference to the COM object; every member reads it directly, and
        /// SetOriginalSapObject replaces it.
        /// </summary>
        private SAPbobsCOM.PMS_ActivityData pms_activitydata;

        public SAPbobsCOM.PMS_ActivityData OriginalSapObject
        {
            get
            {
                return pms_activitydata;
            }
            private
             set
            {
                pms_activitydata = value;
            }
        }

        public PMS_ActivityDataSap(SAPbobsCOM.PMS_ActivityData __pms_activitydata)
        {
            pms_activitydata = __pms_activitydata;
        }
        /// <summary>
        /// Stored for callers only; nothing in this class reads it.
        /// </summary>
        string token;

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
        /// No setter, so the line id can only come from the COM object.
        /// </summary>
        public int LineId
        {
            get
            {
                return pms_activitydata.LineId;
            }
            
        }
        public int StageID
        {
            get
            {
                return pms_activitydata.StageID;
            }
            set
            {
                pms_activitydata.StageID = value;
            }
        }
        public int ActivityID
        {
            get
            {
                return pms_activitydata.ActivityID;
            }
            set
            {
                pms_activitydata.ActivityID = value;
            }
        }
        BaseLayer.DI.Fields userfields;

        public BaseLayer.DI.Fields UserFields
        { 
            get   
            {
                // Built on first access and cached, so repeated reads return the same wrapper and
                // register exactly one DisposeDecriptor.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pms_activitydata.UserFields, this);

                    // The lambda reads pms_activitydata when it is invoked, not when it is
                    // created, so after SetOriginalSapObject it returns the new object's
                    // UserFields.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return pms_activitydata.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
         
        public void ToXMLFile(string bstrFileName)
        {
            
            pms_activitydata.ToXMLFile(bstrFileName);
            // Execute is called with the method name after each void XML call; ToXMLString and
            // GetXMLSchema, which return values, do not call it.
            Execute(OriginalSapObject, "ToXMLFile");
            
        }
        public string ToXMLString()
        {
            string retVal = null;
            
            retVal = pms_activitydata.ToXMLString();
            return retVal;
            
        }
        public string GetXMLSchema()
        {
            string retVal = null;
            
            retVal = pms_activitydata.GetXMLSchema();
            return retVal;
            
        }
        public void FromXMLFile(string bstrFileName)
        {
            
            pms_activitydata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
            
        }
        public void FromXMLString(string bstrXML)
        {
            
            pms_activitydata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
            
        }
        
        public override void DisposeImp()
        {
            
            // Released through the getter, then the private setter sets the field to null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            
        }

        #region Token Handling Methods
        public override object GetOriginalSapObject()
        {
            return pms_activitydata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            
            {
                // The cast throws InvalidCastException for any other type, and the cached
                // userfields wrapper is kept rather than rebuilt.
                pms_activitydata = (SAPbobsCOM.PMS_ActivityData)newObject;
            }
            
        }
        #endregion    
    }
}
