/*
 * Wraps a SAPbobsCOM PMS_DocumentsCollection behind the PMS_DocumentsCollection interface and
 * forwards each call to the held COM object. Item and Add wrap the returned PMS_DocumentData with
 * Wrapper.GetWrapper, passing this as parent. Each then records a descriptor in the inherited
 * disposables list and calls Execute with the method name. DisposeImp releases the COM object, and
 * the base class reads or swaps it through GetOriginalSapObject and SetOriginalSapObject.
 */
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Common;

	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PMS_DocumentsCollection))]
	internal class PMS_DocumentsCollectionSap : BaseCOMBridge, PMS_DocumentsCollection
	{
		SAPbobsCOM.PMS_DocumentsCollection pms_documentscollection;

		public SAPbobsCOM.PMS_DocumentsCollection OriginalSapObject
        {
            get => pms_documentscollection;
            private set => pms_documentscollection = value;
        }

        public PMS_DocumentsCollectionSap(SAPbobsCOM.PMS_DocumentsCollection __pms_documentscollection)
        {
            pms_documentscollection = (SAPbobsCOM.PMS_DocumentsCollection)__pms_documentscollection;
        }
        string ozs;
        public string Token
        {
            get {return ozs;}
            set {ozs = value; }    
        }
        public int Count
        {
            get
            {
				return pms_documentscollection.Count;
            }
        }

        public PMS_DocumentData Item(object vtIndex)
        {
			dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_DocumentData>(pms_documentscollection.Item(vtIndex)
                , this);
            // The lambda captures vtIndex, so the same element can be fetched again from whichever
            // COM object the field holds at that time.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return pms_documentscollection.Item(vtIndex); }, NameMethod = "Item" });
			Execute(OriginalSapObject, "Item");
			return result;
        }

        public PMS_DocumentData Add()
        {
			dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_DocumentData>(pms_documentscollection.Add(), this);
			disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => pms_documentscollection.Add(), NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
			return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
			pms_documentscollection.ToXMLFile(bstrFileName );
			// Only ToXMLFile reports through Execute; the other two XML methods return the COM
			// result directly.
			Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
			return pms_documentscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
			return pms_documentscollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, since afterwards the
            // wrapper no longer holds it.
            Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
			return pms_documentscollection;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted to the field type at runtime, which throws if the
            // object is not a PMS_DocumentsCollection.
            pms_documentscollection = newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; callers must use Count with Item instead.
            throw new System.NotSupportedException();
        }
    }
}
