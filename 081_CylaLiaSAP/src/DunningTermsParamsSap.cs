/*
 * Adapts an SAP Business One DunningTermsParams COM collection to the CylaLia DI
 * DunningTermsParams interface by forwarding each call to the held COM object. Item and Add wrap
 * each returned element through Wrapper.GetWrapper, record it in the inherited disposables list
 * with a lambda that can fetch the raw element again, and then pass the call name to Execute.
 * DisposeImp releases the COM reference and clears the field, so the wrapper cannot be used
 * afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.DunningTermsParams))]
    internal class DunningTermsParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DunningTermsParams
    {
        private SAPbobsCOM.DunningTermsParams dunningtermsparams;
        private string token;

        public SAPbobsCOM.DunningTermsParams OriginalSapObject
        {
            get { return dunningtermsparams; }
            private set { dunningtermsparams = value; }
        }

        public DunningTermsParamsSap(SAPbobsCOM.DunningTermsParams __dunningtermsparams)
        {
            dunningtermsparams = __dunningtermsparams;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return dunningtermsparams.Count; }
        }

		public DunningTermParams Item(object vtIndex)
        {
			// Copied into a local so the descriptor's lambda asks for the element at the same
			// index when it runs later.
			object _vtIndex = vtIndex;
			dynamic sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTermParams>(dunningtermsparams.Item(vtIndex), this);
			disposables.Add(new BaseCom.DisposeDecriptor()
			{
                BaseObject = sapObject,
				GetOriginSAPValueMethod = () => {return dunningtermsparams.Item(_vtIndex);},
				NameMethod = "Item"
			});
			this.Execute(OriginalSapObject, "Item");
			return sapObject;
        }

		public DunningTermParams Add()
        {
			dynamic sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTermParams>(dunningtermsparams.Add(), this);
			disposables.Add(new BaseCom.DisposeDecriptor()
			{
                BaseObject = sapObject,
				GetOriginSAPValueMethod = () => {return dunningtermsparams.Add();},
				NameMethod = "Add"
			});
			this.Execute(OriginalSapObject, "Add");
			return sapObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            dunningtermsparams.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return dunningtermsparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return dunningtermsparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // Releases the COM reference before clearing the field, so Count, Item and the XML
            // methods would dereference null after disposal.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return dunningtermsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to runtime, so an object of another type fails
            // here rather than at compile time.
            dunningtermsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Elements are reached only through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
