/*
 * Wraps an SAPbobsCOM open-issues collection so callers can work through the BaseLayer.DI
 * interface, and forwards each call to the held COM object. Item and Add turn the returned COM
 * issue into a wrapper. They record that wrapper in the inherited disposables list with a lambda
 * that can fetch the COM value again, then pass the method name to Execute. DisposeImp releases
 * the COM object and clears the field, after which Count, Item and Add throw
 * NullReferenceException.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_OpenIssuesCollection))]
    internal class PMS_OpenIssuesCollectionSap : BaseCOMBridge, BaseLayer.DI.PMS_OpenIssuesCollection
    {
        #region Private fields
        private SAPbobsCOM.PMS_OpenIssuesCollection pms_openissuescollection;
        #endregion

        #region Constructor and original object
        public SAPbobsCOM.PMS_OpenIssuesCollection OriginalSapObject
        {
            get
            {
                return pms_openissuescollection;
            }
            private set
            {
                pms_openissuescollection = value;
            }
        }

        public PMS_OpenIssuesCollectionSap(SAPbobsCOM.PMS_OpenIssuesCollection __pms_openissuescollection)
        {
            pms_openissuescollection = __pms_openissuescollection;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string pad;

        public string Token
        {
	        get
	        {
		        return pad;
	        }
	        set
	        {
		        pad = value;
	        }
        }

        /// <summary>
        /// Read live from the COM collection on every call rather than cached, so it reflects
        /// issues added through Add.
        /// </summary>
        public int Count
        {
	        get
	        {
		        return pms_openissuescollection.Count;
	        }
        }
        #endregion

        #region Public Methods

        public BaseLayer.DI.PMS_OpenIssueData Item(object vtIndex)
        {
	        var name = this;
	        var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_OpenIssueData>(pms_openissuescollection.Item(vtIndex), name);
	        // The lambda reads the field when it is invoked, not now, so after
	        // SetOriginalSapObject it looks up vtIndex in the replacement collection.
	        disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod =()=> { return pms_openissuescollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }
        
        public BaseLayer.DI.PMS_OpenIssueData Add()
		{
	        var name = this;
	        var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_OpenIssueData>(pms_openissuescollection.Add(), name);
	        disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod =()=> { return pms_openissuescollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;
		}

		public void ToXMLFile(string bstrFileName)
		{
	        pms_openissuescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
		
		public string ToXMLString()
		{
	        var result = pms_openissuescollection.ToXMLString();
            return result;
        }

		public string GetXMLSchema()
		{
	        var result = pms_openissuescollection.GetXMLSchema();
            return result;
        }

        #endregion

        #region IBaseSap Members
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return pms_openissuescollection;
        }

        /// <summary>
        /// A null is stored as is, while an object of any other type throws InvalidCastException at
        /// this cast.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            pms_openissuescollection = (SAPbobsCOM.PMS_OpenIssuesCollection)newObject;
        }
        #endregion IBaseSap Members

        /// <summary>
        /// Always throws, so a foreach over this wrapper fails; iterate with Count and Item
        /// instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
