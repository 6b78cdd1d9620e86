/*
 * Adapts an SAPbobsCOM technician scheduling collection to the TechnicianSchedulingsCollection
 * interface by forwarding each call to the held COM object. Item and Add pass the COM result to
 * Wrapper.GetWrapper with this collection, record a descriptor that keeps the fetching lambda,
 * then call Execute with the operation name. DisposeImp releases the COM object and nulls the
 * reference, so members that dereference it then throw.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TechnicianSchedulingsCollection))]

	internal class TechnicianSchedulingsCollectionSap : BaseCom.BaseCOMBridge, TechnicianSchedulingsCollection
	{
		private SAPbobsCOM.TechnicianSchedulingsCollection technicianschedulingscollection;
		public SAPbobsCOM.TechnicianSchedulingsCollection OriginalSapObject
		{
			get => technicianschedulingscollection;
		    private set => technicianschedulingscollection = value;
		}

		public TechnicianSchedulingsCollectionSap(SAPbobsCOM.TechnicianSchedulingsCollection __technicianschedulingscollection)
		{
			technicianschedulingscollection = __technicianschedulingscollection;
		}

        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }
        public int Count
        {
            get => technicianschedulingscollection.Count;
        }

        public TechnicianSchedulings Item(object vtIndex)
        {
            // The local function is kept as GetOriginSAPValueMethod, so calling it later repeats
            // the Item call with the same vtIndex.
            object invoke() => technicianschedulingscollection.Item(vtIndex);
            dynamic schedulings = Wrapper.Wrapper.GetWrapper(invoke(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = schedulings, GetOriginSAPValueMethod = invoke, NameMethod = "Item" });
            // Execute runs only after the new object is registered in disposables.
            Execute(OriginalSapObject, "Item");
            return schedulings;
        }
        public TechnicianSchedulings Add()
        {
            object invoke() => technicianschedulingscollection.Add();
            dynamic schedulings = Wrapper.Wrapper.GetWrapper(invoke(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = schedulings, GetOriginSAPValueMethod = invoke, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return schedulings;
        }
        public void ToXMLFile(string bstrFileName)
        {
            technicianschedulingscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return without calling Execute.
            var result = technicianschedulingscollection.ToXMLString();
            return result;
        }
        public string GetXMLSchema()
        {
            var result = technicianschedulingscollection.GetXMLSchema();
            return result;
        }
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return technicianschedulingscollection;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// Going through dynamic means an object of another type fails at run time, not at
			// compile time.
			technicianschedulingscollection = (dynamic)newObject;
		}

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
	}
}
