/*
 * Wraps a SAPbobsCOM OpenningBalanceAccount COM object behind the CylaLia OpenningBalanceAccount
 * interface, forwarding each property and XML method to the instance held in one field. The
 * constructor or SetOriginalSapObject supplies that instance, and DisposeImp releases it and
 * clears the field, so the forwarding members work only between those points. After the COM call
 * returns, ToXMLFile, FromXMLFile and FromXMLString also pass the wrapped object and their method
 * name to the base class Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.OpenningBalanceAccount))]
    internal class OpenningBalanceAccountSap : BaseCOMBridge,OpenningBalanceAccount
    {
        /// <summary>
        /// Every forwarding member reads this one reference, and it is null after DisposeImp, so a
        /// later forwarding call throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.OpenningBalanceAccount openningbalanceaccount;
        public SAPbobsCOM.OpenningBalanceAccount OriginalSapObject
        {
            get { return openningbalanceaccount; }
            private set { openningbalanceaccount = value; }
        }
        public OpenningBalanceAccountSap(SAPbobsCOM.OpenningBalanceAccount __openningbalanceaccount)
        {
            openningbalanceaccount = __openningbalanceaccount;
        }
        
        
        /// <summary>
        /// Token stays in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        
        
        
        public string OpenBalanceAccount
        {
            get { return openningbalanceaccount.OpenBalanceAccount; }
            set { openningbalanceaccount.OpenBalanceAccount = value; }
        }
        
        
        public System.DateTime Date
        {
            get { return openningbalanceaccount.Date; }
            set { openningbalanceaccount.Date = value; }
        }
        
        
        public string Ref1
        {
            get { return openningbalanceaccount.Ref1;
            }
            set { openningbalanceaccount.Ref1
 = value; }
        }
        
        
        public string Ref2
        {
            get { return openningbalanceaccount.Ref2
;
            }
            set { openningbalanceaccount.Ref2
 = value; }
        }
        
        
        public string Details
        {
            get { return openningbalanceaccount.Details
;
            }
            set { openningbalanceaccount.Details
 = value; }
        }
        
        
        public int BPLID
        {
            get { return openningbalanceaccount.BPLID
;
            }
            set { openningbalanceaccount.BPLID
 = value; }
        }
        
        
        public void ToXMLFile(string bstrFileName)
        {
            openningbalanceaccount.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws.
            Execute(OriginalSapObject,"ToXMLFile");
        }
        
        public string ToXMLString()
        {
            return openningbalanceaccount.ToXMLString();
        }
        
        public string GetXMLSchema()
        {
            return openningbalanceaccount.GetXMLSchema();
        }
        
        public void FromXMLFile(string bstrFileName)
        {
            openningbalanceaccount.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject,"FromXMLFile");
        }
        
        public void FromXMLString(string bstrXML)
        {
            openningbalanceaccount.FromXMLString(bstrXML);
            Execute(OriginalSapObject,"FromXMLString");
        }
        /// <summary>
        /// Releases the COM object before dropping the reference, so the wrapper is unusable until
        /// SetOriginalSapObject supplies a new object.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
           return openningbalanceaccount;
        }
        
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not an
            // SAPbobsCOM.OpenningBalanceAccount throws at this assignment.
            openningbalanceaccount = (dynamic)newObject;
        }
    }
}
