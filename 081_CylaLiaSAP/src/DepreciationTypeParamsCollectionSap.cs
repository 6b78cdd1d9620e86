/*
 * Wraps a COM collection of depreciation type parameters behind the
 * DepreciationTypeParamsCollection interface, forwarding each call to the held COM object. Item
 * and Add wrap the returned COM element with Wrapper.GetWrapper, passing this bridge as the second
 * argument. They record the wrapper in disposables together with a lambda that can fetch the COM
 * value again, then pass the COM object and the member name to Execute. DisposeImp releases the
 * COM object and sets the field to null, so any forwarding member called afterwards dereferences
 * null.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationTypeParamsCollection))]
    class DepreciationTypeParamsCollectionSap : BaseCOMBridge, DepreciationTypeParamsCollection
    {
        private SAPbobsCOM.DepreciationTypeParamsCollection depreciationtypeparamscollection;
        public SAPbobsCOM.DepreciationTypeParamsCollection OriginalSapObject
        {
            get { return depreciationtypeparamscollection; }
            private set { depreciationtypeparamscollection = value; }
        }

        public DepreciationTypeParamsCollectionSap(SAPbobsCOM.DepreciationTypeParamsCollection __depreciationtypeparamscollection)
        {
            depreciationtypeparamscollection = __depreciationtypeparamscollection;
        }
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        

        public int Count
        {
            get { return depreciationtypeparamscollection.Count; }
        }

        public DepreciationTypeParams Item(Object vtIndex)
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationTypeParams>(
                depreciationtypeparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex, so re-reading the element later uses the same index
            // that produced this wrapper.
            disposables.Add(new DisposeDecriptor()
                            {
                                BaseObject = wrapper,
                                GetOriginSAPValueMethod = () => depreciationtypeparamscollection.Item(vtIndex),
                                NameMethod = "Item"
                            });
            // Execute runs only after the wrapper is built and registered, and its return value is
            // ignored.
            Execute(OriginalSapObject, "Item");
            return wrapper;

        }

        public DepreciationTypeParams Add()
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationTypeParams>(depreciationtypeparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => depreciationtypeparamscollection.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return wrapper;
            
        }

        public void ToXMLFile(string bstrFileName)
        {
            depreciationtypeparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, the two string-returning members do not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            string res = depreciationtypeparamscollection.ToXMLString();
            return res;
        }

        public string GetXMLSchema()
        {
            string res = depreciationtypeparamscollection.GetXMLSchema();
            return res;
        }

        public override void DisposeImp()
        {
            // The field is cleared after release so that GetOriginalSapObject returns null rather
            // than a released COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object res = depreciationtypeparamscollection;
            return res;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object of another type fails here and
            // not at compile time.
            depreciationtypeparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; callers can walk the collection with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
