/*
 * Adapts an SAP Business One employee-transfers-params collection to the CylaLia DI interface by
 * forwarding count, item access, adding and XML export to the wrapped COM object. Item and Add
 * wrap each returned SAP element with this object as parent, record it in disposables with a
 * delegate that fetches the SAP value again, then pass the method name to Execute. After
 * DisposeImp releases the COM object and clears the field, every forwarding member reaches a null
 * reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeTransfersParams))]
    class EmployeeTransfersParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeTransfersParams
    {
        private SAPbobsCOM.EmployeeTransfersParams employeetransfersparams;

        public SAPbobsCOM.EmployeeTransfersParams OriginalSapObject
        {
            get { return employeetransfersparams; }
            private set { 
              employeetransfersparams = value;
            }
        }

        public EmployeeTransfersParamsSap(SAPbobsCOM.EmployeeTransfersParams __employeetransfersparams)
        {
           employeetransfersparams = __employeetransfersparams;
        }

        /// <summary>
        /// Kept only on this wrapper; nothing shown here passes it to the SAP object.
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

        public int Count
        {
            get
            {
				return employeetransfersparams.Count;
            }
        }

        public CylaLia.BaseLayer.DI.EmployeeTransferParams Item(object vtIndex)
        {
// vtIndex goes to SAP unchanged, and the delegate below repeats the lookup with the same index
// whenever it is invoked.
var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransferParams>(employeetransfersparams.Item(vtIndex),this);
				disposables.Add(new DisposeDecriptor()  
				{                   
				BaseObject=wrapper,  
				GetOriginSAPValueMethod=delegate   
				{                    
				return  employeetransfersparams.Item(vtIndex);                
				},                     
				NameMethod= "Item"                 });  
				this.Execute(OriginalSapObject,"Item");
				  return wrapper;
        }

        public CylaLia.BaseLayer.DI.EmployeeTransferParams Add()
        {
// The wrapper is built from the element returned by this first Add call.
var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransferParams>(employeetransfersparams.Add(),this);
				disposables.Add(new DisposeDecriptor()  
				{                   
				BaseObject=wrapper,  
				GetOriginSAPValueMethod=delegate   
				{                    
				// Invoking this delegate calls Add on the collection again.
				return  employeetransfersparams.Add();                
				},                     
				NameMethod= "Add"                 });  
				this.Execute(OriginalSapObject,"Add");
				  return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
			employeetransfersparams.ToXMLFile( bstrFileName);
			// Execute runs only after the file write returns without throwing.
			this.Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            return employeetransfersparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return employeetransfersparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so a null field means
            // the wrapper has been disposed.
            Memory.ReleaseCOMObject(OriginalSapObject); 
            OriginalSapObject =null;
        }

        public override object GetOriginalSapObject()
        {
            return employeetransfersparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type.
            this.employeetransfersparams=(SAPbobsCOM.EmployeeTransfersParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always fails, so callers must use Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
