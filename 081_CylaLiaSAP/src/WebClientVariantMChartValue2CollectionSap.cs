/*
 * Wraps an SAPbobsCOM WebClientVariantMChartValue2Collection COM object behind the CylaLia DI
 * interface of the same name, and forwards each call to the COM object it holds. Item and Add wrap
 * the SAP element they get back with Wrapper.GetWrapper and record it in the inherited disposables
 * list. That record holds a lambda that repeats the SAP call, and each of the two methods then
 * passes its own name to Execute. ToXMLFile and Remove also report to Execute, while ToXMLString
 * and GetXMLSchema return straight away. The held object comes from the constructor or
 * SetOriginalSapObject, and DisposeImp releases it and sets it to null.
 */
using System;
using System.Collections.Generic;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.WebClientVariantMChartValue2Collection))]
    internal class WebClientVariantMChartValue2CollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantMChartValue2Collection   {
        public SAPbobsCOM.WebClientVariantMChartValue2Collection OriginalSapObject
        {
            get
            {
                return webclientvariantmchartvalue2collection;
            }
            private set
            {
                
                webclientvariantmchartvalue2collection = value;
            }
        }
        public WebClientVariantMChartValue2CollectionSap(SAPbobsCOM.WebClientVariantMChartValue2Collection __webclientvariantmchartvalue2collection)
        {
            this.webclientvariantmchartvalue2collection = __webclientvariantmchartvalue2collection ;
        }
        private SAPbobsCOM.WebClientVariantMChartValue2Collection webclientvariantmchartvalue2collection ;
        
        /// <summary>
        /// Token is kept only in this wrapper, and no shown member passes it to the SAP object.
        /// </summary>
        public string Token
        {
            get {
                return tfa;
                 }
            set { 
                
                tfa = value;
                 }
        }
        
        private string tfa;
        
        public int Count
        {
            get { 
                return webclientvariantmchartvalue2collection.Count;
             }
        }

        public CylaLia.BaseLayer.DI.WebClientVariantMChartValue2 Item (object vtIndex)
        {
            var resultsapobject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantMChartValue2>(webclientvariantmchartvalue2collection.Item(vtIndex), this);
            // The lambda captures vtIndex and reads the field when it runs. A later call to
            // GetOriginSAPValueMethod therefore repeats Item with the same index on whatever COM
            // object the field holds at that time.
            disposables.Add(new DisposeDecriptor() { BaseObject = resultsapobject, GetOriginSAPValueMethod = () => webclientvariantmchartvalue2collection.Item(vtIndex), NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return resultsapobject;
        }

        public CylaLia.BaseLayer.DI.WebClientVariantMChartValue2 Add ()
        {
            var resultsapobject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantMChartValue2>(webclientvariantmchartvalue2collection.Add(), this);
            // Each run of this lambda calls Add on the SAP collection again, instead of returning
            // the element wrapped above.
            disposables.Add(new DisposeDecriptor() { BaseObject = resultsapobject, GetOriginSAPValueMethod = () => webclientvariantmchartvalue2collection.Add(), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return resultsapobject;
        }

        public void ToXMLFile (string bstrFileName)
        {
            webclientvariantmchartvalue2collection.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString ()
        {
            return webclientvariantmchartvalue2collection.ToXMLString();
        }

        public string GetXMLSchema ()
        {
            return webclientvariantmchartvalue2collection.GetXMLSchema();
        }

        public void Remove (object vtIndex)
        {
            webclientvariantmchartvalue2collection.Remove(vtIndex);
            Execute(this.OriginalSapObject, "Remove");
        }

        public override void DisposeImp ()
        {
            // The release goes through the property getter, and the private setter then nulls the
            // field. Count and the forwarding methods then throw NullReferenceException until
            // SetOriginalSapObject supplies a new object.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject=null ;
        }

        public override object GetOriginalSapObject ()
        {
            return webclientvariantmchartvalue2collection;
        }

        public override void SetOriginalSapObject (object newObject)
        {
            // The dynamic cast moves the type check to run time. A null passes, but an object that
            // is not a WebClientVariantMChartValue2Collection makes the assignment throw.
            this.webclientvariantmchartvalue2collection = (dynamic)newObject ;
        }


        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not available, so callers read elements through Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
