/*
 * Wraps an SAP Business One DI API NCM code setup parameters collection behind the CylaLia
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned element
 * with this bridge as its parent and record it in the inherited disposables list, together with a
 * lambda that repeats the same SAP call. Most forwarded calls then report their method name
 * through Execute. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.NCMCodeSetupParamsCollection))]
    partial class NCMCodeSetupParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.NCMCodeSetupParamsCollection, System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Single backing field for the COM object, read and replaced by OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject alike.
        /// </summary>
        private SAPbobsCOM.NCMCodeSetupParamsCollection ncmcodesetupparamscollection;
        public SAPbobsCOM.NCMCodeSetupParamsCollection OriginalSapObject { get { return ncmcodesetupparamscollection; } private set { ncmcodesetupparamscollection = value; } }

        public NCMCodeSetupParamsCollectionSap(SAPbobsCOM.NCMCodeSetupParamsCollection __ncmcodesetupparamscollection)
        {
            ncmcodesetupparamscollection = __ncmcodesetupparamscollection;
        }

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
            get { return ncmcodesetupparamscollection.Count; }
        }

        public CylaLia.BaseLayer.DI.NCMCodeSetupParams Item(object vtIndex)
        {
            // The vtIndex object is passed unchanged to the SAP Item call, so its allowed types
            // and range are whatever that call accepts.
            var Result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NCMCodeSetupParams>(ncmcodesetupparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor { BaseObject = Result, GetOriginSAPValueMethod = () => ncmcodesetupparamscollection.Item(vtIndex), NameMethod = "Item" });
            // Execute runs only after the wrapper is registered, so the element is already tracked
            // when Execute is reached.
            Execute(OriginalSapObject, "Item");
            return Result;
        }

        public CylaLia.BaseLayer.DI.NCMCodeSetupParams Add()
        {
            var Result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NCMCodeSetupParams>(ncmcodesetupparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = Result, GetOriginSAPValueMethod = () => ncmcodesetupparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return Result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            ncmcodesetupparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, the two XML getters return straight away without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return ncmcodesetupparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return ncmcodesetupparamscollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // Releases the COM object before the reference is cleared, so it is not held past
            // disposal.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() { return ncmcodesetupparamscollection; }
        /// <summary>
        /// The dynamic cast defers the type check to run time, so an object of another type fails
        /// there rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { ncmcodesetupparamscollection = (dynamic)newObject; }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers must walk the collection with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
