/*
 * Wraps an SAPbobsCOM DepreciationTypePoolParamsCollection COM object behind the BaseLayer.DI
 * interface and forwards each call to the held object. Item and Add wrap the returned element with
 * this collection as parent, record it in the inherited disposables list, then pass the COM object
 * and method name to Execute. DisposeImp releases the COM object, and SetOriginalSapObject swaps
 * in another one that later calls then use.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationTypePoolParamsCollection))]
    internal class DepreciationTypePoolParamsCollectionSap : BaseCOMBridge, BaseLayer.DI.DepreciationTypePoolParamsCollection
    {
        /// <summary>
        /// Every member reads this field directly; it is null after DisposeImp until
        /// SetOriginalSapObject assigns a new object.
        /// </summary>
        private SAPbobsCOM.DepreciationTypePoolParamsCollection depreciationtypepoolparamscollection;

        [Log]
        public SAPbobsCOM.DepreciationTypePoolParamsCollection OriginalSapObject
        {
            get => depreciationtypepoolparamscollection; private set => depreciationtypepoolparamscollection = value;
        }

        [Log]
        public DepreciationTypePoolParamsCollectionSap(SAPbobsCOM.DepreciationTypePoolParamsCollection __depreciationtypepoolparamscollection)
        {
            depreciationtypepoolparamscollection = __depreciationtypepoolparamscollection;
        }

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        string token;

        [Log]
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        [Log]
        public int Count
        {
            get { return depreciationtypepoolparamscollection.Count; }
        }

        [Log]
        public BaseLayer.DI.DepreciationTypePoolParams Item(object vtIndex)
        {
            // The dynamic result lets the wrapper be returned as the BaseLayer interface type.
            dynamic __depreciationtypepoolparamscollection2API = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationTypePoolParams>(depreciationtypepoolparamscollection.Item(vtIndex), this);
            // The descriptor keeps the wrapper, a delegate that repeats the same Item call for the
            // same vtIndex, and the name "Item".
            disposables.Add(new DisposeDecriptor { BaseObject = __depreciationtypepoolparamscollection2API, GetOriginSAPValueMethod = () => depreciationtypepoolparamscollection.Item(vtIndex), NameMethod = "Item" });

            // Execute runs only after the wrapper is registered.
            Execute(OriginalSapObject, "Item");





            return __depreciationtypepoolparamscollection2API;

        }

        [Log]
        public BaseLayer.DI.DepreciationTypePoolParams Add()
        {
            // Each call creates a new element in the SAP collection before it is wrapped.
            dynamic __depreciationtypepoolparamscollection2API = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationTypePoolParams>(depreciationtypepoolparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = __depreciationtypepoolparamscollection2API, GetOriginSAPValueMethod = () => depreciationtypepoolparamscollection.Add(), NameMethod = "Add" });

            Execute(OriginalSapObject, "Add");






            return __depreciationtypepoolparamscollection2API;

        }

        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            depreciationtypepoolparamscollection.ToXMLFile(bstrFileName);

            // ToXMLString and GetXMLSchema below return SAP's string without calling Execute.
            Execute(OriginalSapObject, "ToXMLFile");




        }

        [Log]
        public string ToXMLString()
        {
            string retVal;

            retVal = depreciationtypepoolparamscollection.ToXMLString();




            return retVal;

        }

        [Log]
        public string GetXMLSchema()
        {
            string retVal;

            retVal = depreciationtypepoolparamscollection.GetXMLSchema();




            return retVal;

        }

        [Log]
        public override void DisposeImp()
        {
            // Nulling the property after release keeps a released COM reference from being used
            // again.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            object retVal;

            retVal = depreciationtypepoolparamscollection;




            return retVal;

        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The delegates that Item and Add registered read this field when they run, so they
            // act on the replacement.
            depreciationtypepoolparamscollection = (dynamic)newObject;







        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unavailable, so callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
