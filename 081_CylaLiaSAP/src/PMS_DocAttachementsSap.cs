/*
 * Wraps a SAPbobsCOM.PMS_DocAttachements COM collection behind the PMS_DocAttachements interface,
 * passing each call on to the held COM object. Item and Add wrap the returned COM element with
 * Wrapper.GetWrapper and record it in the inherited disposables list before calling Execute.
 * DisposeImp releases the COM object through Memory.ReleaseCOMObject and clears the reference.
 * After that, any member that touches it fails.
 */
using System;
using PostSharp;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PMS_DocAttachements))]
    class PMS_DocAttachementsSap : BaseCOMBridge, PMS_DocAttachements
    {
        private SAPbobsCOM.PMS_DocAttachements pms_docattachements;
        /// <summary>
        /// Token lives only in this wrapper; no member here passes it to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.PMS_DocAttachements OriginalSapObject
        {
            get
            {
                return pms_docattachements;
            }
            private set
            {
                pms_docattachements = value;
            }
        }

        public PMS_DocAttachementsSap(SAPbobsCOM.PMS_DocAttachements __pms_docattachements) 
        {
            pms_docattachements = __pms_docattachements; 
        }

        // +PMS_DocAttachements
		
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
                // Read live from the COM object on each access, so it reflects elements added
                // through Add.
                return pms_docattachements.Count; 
            }
        }


        public CylaLia.BaseLayer.DI.PMS_DocAttachement Item(System.Object vtIndex)
        {
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_DocAttachement>(pms_docattachements.Item(vtIndex), this);
            // Registers the wrapper with a delegate that repeats Item(vtIndex) on whatever COM
            // object the field holds when it is invoked, tagged with the name "Item".
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => pms_docattachements.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return ret;
        }


        public CylaLia.BaseLayer.DI.PMS_DocAttachement Add()
        {
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_DocAttachement>(pms_docattachements.Add(), this);
            // Same registration as Item, but the delegate calls Add again and is tagged "Add".
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => pms_docattachements.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return ret;
        }


        public void ToXMLFile(string bstrFileName)
        {
            pms_docattachements.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }


        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return the COM result without calling
            // Execute.
            return pms_docattachements.ToXMLString(); 
        }


        public string GetXMLSchema()
        {
            return pms_docattachements.GetXMLSchema(); 
        }


        // -PMS_DocAttachements
		

        public override void DisposeImp()
        {

            try
            {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // Goes through the private setter, so later calls through this wrapper hit a null
                // reference rather than a released COM object.
                OriginalSapObject = null;

            }
            catch (Exception el)
            {

                throw;
            }
        }


        public override object GetOriginalSapObject()
        {
            try
            {
                return pms_docattachements;
            }
            catch (Exception el)
            {

                throw;
            }
        }



        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic conversion is checked at run time; an incompatible object throws
                // here and the catch rethrows it unchanged.
                pms_docattachements = (dynamic)newObject;
            }
            catch (Exception el)
            {

                throw;
            }
        }




        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws NotSupportedException; walk the collection with Count and
            // Item instead.
            throw new System.NotSupportedException();
        }
    }
}
