/*
 * Wraps an SAP Business One DI API DNFCodeSetupParamsCollection COM object behind the CylaLia DI
 * interface, forwarding Count, Item, Add and the XML exports to it. Items returned by Item and Add
 * are wrapped by Wrapper.GetWrapper with this instance as parent, then recorded in the inherited
 * disposables list. Execute then runs with the method name. SetOriginalSapObject can swap the COM
 * object, and DisposeImp releases it and sets the field to null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DNFCodeSetupParamsCollection))]
    class DNFCodeSetupParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DNFCodeSetupParamsCollection
    {
        #region Private Pro. & Methods

        #region Properties and Field
        /// <summary>
        /// The COM object that the forwarding members call; SetOriginalSapObject replaces it and
        /// DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.DNFCodeSetupParamsCollection dnfcodesetupparamscollection;
        /// <summary>
        /// Token is held only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.DNFCodeSetupParamsCollection OriginalSapObject
        {
            get { return dnfcodesetupparamscollection; }
            private set { dnfcodesetupparamscollection = value; }
        }

        #endregion

        #region Wrapper Geneator 2.03 Wrappers

        /// <summary>
        /// The reference is stored without a check, so a null argument fails on the first forwarded
        /// call.
        /// </summary>
        public DNFCodeSetupParamsCollectionSap(SAPbobsCOM.DNFCodeSetupParamsCollection __dnfcodesetupparamscollection)
        {
            dnfcodesetupparamscollection = __dnfcodesetupparamscollection;
        }

        #region Properties

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return dnfcodesetupparamscollection.Count; }
        }

        #endregion

        #region Methods

        public CylaLia.BaseLayer.DI.DNFCodeSetupParams Item(object vtIndex)
        {
            CylaLia.BaseLayer.DI.DNFCodeSetupParams returnObject;
            // The index goes to SAP unchanged as an object.
            object restultObject = dnfcodesetupparamscollection.Item(vtIndex);
            returnObject =
                Wrapper.Wrapper.GetWrapper(restultObject,
                    this);
            // The descriptor pairs the wrapper with a delegate that calls SAP Item again with the
            // same index.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = returnObject,
                GetOriginSAPValueMethod = () => dnfcodesetupparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
            // Execute runs after the SAP call and the wrapping, with the name "Item".
            Execute(OriginalSapObject, "Item");
            return returnObject;
        }
        public CylaLia.BaseLayer.DI.DNFCodeSetupParams Add()
        {
            CylaLia.BaseLayer.DI.DNFCodeSetupParams returnObject;
            object restultObject = dnfcodesetupparamscollection.Add();
            returnObject =
                Wrapper.Wrapper.GetWrapper(restultObject,
                    this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = returnObject,
                GetOriginSAPValueMethod = () => dnfcodesetupparamscollection.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return returnObject;
        }
        public void ToXMLFile(string bstrFileName)
        {
            dnfcodesetupparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var v = dnfcodesetupparamscollection.ToXMLString();
            return v;
        }
        public string GetXMLSchema()
        {
            var v = dnfcodesetupparamscollection.GetXMLSchema();
            return v;
        }

        #endregion

        #region Wrapper Overrides

        /// <summary>
        /// The COM object is released through Memory and then the property is set to null.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #endregion

        #region WrapperOverrides

        public override object GetOriginalSapObject()
        {
            return dnfcodesetupparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not the SAP
            // collection type throws.
            dnfcodesetupparamscollection = (dynamic) newObject;
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Enumeration throws NotSupportedException, so iterate with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
