/*
 * Wraps an SAPbobsCOM.ServiceCalls COM object behind the ServiceCalls interface. Scalar properties
 * read and write straight through to the wrapped object. The UserFields and Browser child objects
 * are wrapped on first access and then cached, and each is added once to the inherited disposables
 * collection along with a delegate that re-reads the matching COM property.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP {

		[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCalls))]
    internal partial class ServiceCallsSap : BaseCOMBridge ,ServiceCalls,IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.ServiceCalls servicecalls;
        private string tokenValue;
        private UserFields userfields;
        private DataBrowser browser;
        private ServiceCallActivities activities;
        private ServiceCallInventoryExpenses expenses;
        private ServiceCallSolutions solutions;
        private ServiceCallSchedulings schedulings;
        private ServiceCallBPAddressComponents bpaddresscomponents;
        public SAPbobsCOM.ServiceCalls OriginalSapObject
        {
            [Log(AttributeExclude = true)]
            get { return servicecalls; }
            private set { servicecalls = value; }
        }
        /// <summary>
        /// Only stores the COM object; no child wrappers are created until a child property is
        /// first read.
        /// </summary>
        public ServiceCallsSap(SAPbobsCOM.ServiceCalls __servicecalls) {
            servicecalls=__servicecalls;
        }
        

        #region ServiceCalls member
           
        
         /// <summary>
         /// Kept only in this wrapper's field and never passed to the COM object.
         /// </summary>
         public string Token
        {
            [Log(AttributeExclude = true)]
            get { return tokenValue; }
            set { tokenValue = value; }
        }

         public UserFields UserFields {
             get {
                 // The null check creates the wrapper and its disposables entry once per instance,
                 // so repeated reads return the same wrapper and add no duplicate entries.
                 if (userfields == null) {
                     userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(servicecalls.UserFields, this);
                     disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => servicecalls.UserFields, NameProperty = "UserFields" });
                 }
                 return userfields; 
             }
         }

         public DataBrowser Browser {
             get
             {
                if (browser == null) {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(servicecalls.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => servicecalls.Browser, NameProperty = "Browser" });
                }
                return browser; 
             }
         }
        
         /// <summary>
         /// Read-only because the value is taken from the COM object and this wrapper offers no
         /// setter.
         /// </summary>
         public  System.Int32 ServiceCallID {
             get { return servicecalls.ServiceCallID; }
         }
        public  System.String Subject {
            get { return servicecalls.Subject; }
             set { servicecalls.Subject = value; }
         }
        public  System.String CustomerCode {
            get { return servicecalls.CustomerCode; }
             set { servicecalls.CustomerCode = value; }
         }
        #endregion ServiceCalls Member
    
 	}
}
