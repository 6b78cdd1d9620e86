/*
 * Wraps an SAPbobsCOM.ActivityLocations COM object behind the
 * CylaLia.BaseLayer.DI.ActivityLocations interface and forwards property reads and writes straight
 * to it. Add, Update and GetByKey check whether Token is in a transaction and run the COM call
 * either directly or through TransactionManager.SingleExecutionWithoutTransaction. Most COM method
 * calls are followed by the base bridge's Execute, given the wrapped object and the method name.
 * UserFields and Browser wrappers are built on first read and registered in the base class's
 * disposables list, and DisposeImp releases the wrapped COM object.
 */
using System;
using System.Runtime.CompilerServices;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;

namespace CylaLia.SAP
{
     [Wraps(WrapperType = typeof(SAPbobsCOM.ActivityLocations))]
     class ActivityLocationsSap :CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ActivityLocations, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        /// <summary>
        /// The wrapped COM object; it is set by the constructor or SetOriginalSapObject, and
        /// DisposeImp clears it to null.
        /// </summary>
        SAPbobsCOM.ActivityLocations activitylocations;
        public SAPbobsCOM.ActivityLocations OriginalSapObject
            {
                get
                {
                    return this.activitylocations;
                }
                private set
                {
                    this.activitylocations = value;
                }
            }


        private string _token;

        /// <summary>
        /// The wrapper takes over the COM object's lifetime, since DisposeImp later releases it.
        /// </summary>
        public ActivityLocationsSap (SAPbobsCOM.ActivityLocations __activitylocations)
        {
            activitylocations = __activitylocations;
        }

        /// <summary>
        /// Opaque key passed to TransactionManager to decide whether calls join an open
        /// transaction.
        /// </summary>
        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                
                _token = value;
            }
        }
        public int Code
        {
            get
            {
                int lRetCode;
                

lRetCode = activitylocations.Code;

    
return lRetCode; 
            }
           
        }
        public string Name
        {
            get
            {
                string lRetCode;
                

lRetCode = activitylocations.Name;

    
return lRetCode; 
            }
            set
            {
                
activitylocations.Name = value;
            }
        }
        
         CylaLia.BaseLayer.DI.UserFields userfields = null;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Built only once, so later reads return the same wrapper and add no second
                // disposables entry.
                if (this.userfields == null)
                {
                    this.userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(activitylocations.UserFields,this);
                    // The delegate reads activitylocations when it runs, not when it is created,
                    // so it sees any object set later through SetOriginalSapObject.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = this.userfields,
                        GetOriginSAPValueMethod = ()=> { return activitylocations.UserFields; },
                        NameProperty = "UserFields" });

                }

                return userfields;
            }
        }

      
        CylaLia.BaseLayer.DI.DataBrowser browser = null;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (this.browser == null)
                {
                    this.browser = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(activitylocations.Browser,this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = this.browser,
                        GetOriginSAPValueMethod = ()=> { return activitylocations.Browser; },
                        NameProperty = "Browser" });

                }

                return browser;
            }
        }
        
        public int Add ( )
        {
            // Inside an open transaction the call runs at once, with no extra wrapping.
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int lRetCode = activitylocations.Add();
                Execute(this.OriginalSapObject, "Add"); return lRetCode;
            }
            // With no transaction for Token, the same call is handed to TransactionManager, and
            // its int result code is returned unchanged.
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
            {
                int lRetCode = activitylocations.Add();
                Execute(this.OriginalSapObject, "Add"); return lRetCode;
            }, Token);
        }
        public int Update ( )
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // Update follows the same two paths as Add, and Execute runs after the COM call in
                // both.
                int lRetCode = activitylocations.Update();
                Execute(this.OriginalSapObject, "Update"); return lRetCode;
            }
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
            {
                int lRetCode = activitylocations.Update();
                Execute(this.OriginalSapObject, "Update"); return lRetCode;
            }, Token);
        }
        public bool GetByKey (int lID)
        {
            int __lID = lID;
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // The bool from GetByKey is passed back as is, and Execute still runs even when it
                // is false.
                bool lRetCode = activitylocations.GetByKey(__lID);
                Execute(this.OriginalSapObject, "GetByKey"); return lRetCode;
            }
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
            {
                bool lRetCode = activitylocations.GetByKey(__lID);
                Execute(this.OriginalSapObject, "GetByKey"); return lRetCode;
            }, Token);
        }
        /// <summary>
        /// FileName is passed by reference, so any change the COM call makes to it reaches the
        /// caller.
        /// </summary>
        public void SaveXML ( ref String FileName)
        {
            
activitylocations.SaveXML(ref FileName);
            Execute(this.OriginalSapObject, "SaveXML");
    
        }
        public string GetAsXML ( )
        {
            string lRetCode;
            

// Unlike the other methods here, GetAsXML bypasses both the transaction check and Execute.
lRetCode = activitylocations.GetAsXML();

    
return lRetCode; 
        }
        public void SaveToFile (string FileName)
        {
            string __FileName = FileName;
activitylocations.SaveToFile(__FileName);
            Execute(this.OriginalSapObject, "SaveToFile");
    
        }

        public override void DisposeImp()
        {
            // After the release the field is null, so members that read activitylocations must not
            // be used after disposal.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
           
        }

        public override object GetOriginalSapObject()
        {
            return activitylocations;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast resolves at run time, and it throws there if newObject cannot
            // convert to ActivityLocations.
            activitylocations = (dynamic)newObject;
            
        }
    }
}
