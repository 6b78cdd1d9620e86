/*
 * Wraps a COM collection of KPI item lines behind the KPI_ItemLines interface and forwards each
 * call to the wrapped object. Item and Add wrap each returned line with Wrapper.GetWrapper,
 * parented to this collection, and record it in disposables before calling Execute with the method
 * name. DisposeImp releases the COM collection and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.KPI_ItemLines))]
    internal class KPI_ItemLinesSap : BaseCOMBridge, KPI_ItemLines
    {
        private SAPbobsCOM.KPI_ItemLines kpi_itemlines;
        public SAPbobsCOM.KPI_ItemLines OriginalSapObject
        {
            get
            {
                return kpi_itemlines;
            }
            private set
            {
                kpi_itemlines = value;
            }
        }


        public KPI_ItemLinesSap(SAPbobsCOM.KPI_ItemLines __kpi_itemlines)
        {
            kpi_itemlines = __kpi_itemlines;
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
			get
			{
			 return kpi_itemlines.Count ;
			}
        }

		public KPI_ItemLine Item (object vtIndex)
        {
	        	  // The dynamic result is returned as KPI_ItemLine, so the wrapper type is
	        	  // converted only at runtime.
	        	  dynamic Item__Object =	CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.KPI_ItemLine>( kpi_itemlines.Item(vtIndex),this);
				// The lambda captures vtIndex, so the descriptor can fetch the same line from the
				// collection again.
				disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() {BaseObject = Item__Object, GetOriginSAPValueMethod = () => kpi_itemlines.Item(vtIndex), NameMethod = "Item" });
				Execute(OriginalSapObject, "Item");
				return Item__Object;
        }

		public KPI_ItemLine Add ()
        {
	        	  dynamic Add__Object =	CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.KPI_ItemLine>( kpi_itemlines.Add(),this);
				// Registered the same way as Item, with a lambda that calls Add on the collection.
				disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() {BaseObject = Add__Object, GetOriginSAPValueMethod = () => kpi_itemlines.Add(), NameMethod = "Add" });
				Execute(OriginalSapObject, "Add");
				return Add__Object;
        }

		public void ToXMLFile (string bstrFileName)
        {
			 kpi_itemlines.ToXMLFile(bstrFileName);
	        Execute(OriginalSapObject, "ToXMLFile");
        }
		public string ToXMLString ()
        {
			// Unlike ToXMLFile, this and GetXMLSchema skip Execute.
			string  result = kpi_itemlines.ToXMLString() ;
				return result;
        }
		public string GetXMLSchema ()
        {
			string  result = kpi_itemlines.GetXMLSchema() ;
				return result;
        }



        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared after release, so GetOriginalSapObject then returns null.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return kpi_itemlines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check, so an incompatible object fails at runtime.
            kpi_itemlines = (dynamic)newObject;
        }


        /// <summary>
        /// Enumeration is not supported; callers must use Count with Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
