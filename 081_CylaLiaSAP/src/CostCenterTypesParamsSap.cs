/*
 * Wraps a SAPbobsCOM CostCenterTypesParams COM collection behind the CostCenterTypesParams
 * interface and forwards each call to the held COM object. Item and Add wrap the returned child in
 * a wrapper parented to this bridge, register it in disposables with a delegate and method name,
 * then pass the call name to Execute. XML calls return the COM results directly. DisposeImp
 * releases the COM object and clears the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CostCenterTypesParams = CylaLia.BaseLayer.DI.CostCenterTypesParams;
using CostCenterTypeParams = CylaLia.BaseLayer.DI.CostCenterTypeParams;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CostCenterTypesParams))]
    class CostCenterTypesParamsSap : BaseCOMBridge, CostCenterTypesParams
    {
		private SAPbobsCOM.CostCenterTypesParams costcentertypesparams;
        /// <summary>
        /// The property and the field share storage; the setter is private, so outside code swaps
        /// the object through SetOriginalSapObject.
        /// </summary>
        public SAPbobsCOM.CostCenterTypesParams OriginalSapObject { get { return costcentertypesparams; } private set { costcentertypesparams = value; } }
        private string token;

		public CostCenterTypesParamsSap(SAPbobsCOM.CostCenterTypesParams __costcentertypesparams)
        {
			costcentertypesparams = __costcentertypesparams;
        }

        public string Token
        {
            get { return token; }  set { token = value; }
        }

        public int Count
        {
            get
            {
                return costcentertypesparams.Count;
            }
        }

        public CostCenterTypeParams Item(object vtIndex)
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CostCenterTypeParams>(costcentertypesparams.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => costcentertypesparams.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return ret;
        }

        public CostCenterTypeParams Add()
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CostCenterTypeParams>(costcentertypesparams.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => costcentertypesparams.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            costcentertypesparams.ToXMLFile(bstrFileName);
            // Only ToXMLFile reports to Execute; ToXMLString and GetXMLSchema return without it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
			string ret;
			ret = costcentertypesparams.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
			string ret;
			ret = costcentertypesparams.GetXMLSchema();
            return ret;
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once cleared, Count, Item and the other forwarders hit a null field and throw
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
			object ret;
			ret = costcentertypesparams;
            return ret;
        }

        public override void SetOriginalSapObject(object newObject)
        {
			// The dynamic cast converts at runtime, so an object of another type fails here rather
			// than at compile time.
			costcentertypesparams = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws, so foreach fails; iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
