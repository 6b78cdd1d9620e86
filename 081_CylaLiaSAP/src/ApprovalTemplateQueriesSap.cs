/*
 * Wraps an SAP Business One ApprovalTemplateQueries COM collection behind the
 * BaseLayer.DI.ApprovalTemplateQueries interface. Item and Add wrap the returned child COM object,
 * record it in the inherited disposables list along with a lambda that can fetch it again, and
 * then pass the collection and method name to Execute. The raw COM object lives in one field,
 * which the base class reaches through GetOriginalSapObject and SetOriginalSapObject, and
 * DisposeImp releases it.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
   
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateQueries))]
    internal partial class ApprovalTemplateQueriesSap : BaseCOMBridge, BaseLayer.DI.ApprovalTemplateQueries
    {
        #region COM object
        /// <summary>
        /// Holds the only reference to the COM collection; the property, the base-class accessors
        /// and the lambdas stored by Item and Add all read or write this field.
        /// </summary>
        private SAPbobsCOM.ApprovalTemplateQueries approvaltemplatequeries;
        public SAPbobsCOM.ApprovalTemplateQueries OriginalSapObject
        {
            get { return approvaltemplatequeries; }
            private set { approvaltemplatequeries = value; }
        }
        #endregion
        
        #region Constructor
        
        public ApprovalTemplateQueriesSap(SAPbobsCOM.ApprovalTemplateQueries __approvaltemplatequeries)
        {
            OriginalSapObject=__approvaltemplatequeries;
        }
       
        #endregion        
        #region Fields
        private string token;
        
        #endregion
        #region Properties
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// Reads the field directly, so it throws NullReferenceException once DisposeImp has set
        /// the object to null.
        /// </summary>
        public int Count
        {
            get { return approvaltemplatequeries.Count; }
        }
        #endregion
        #region Methods
        public BaseLayer.DI.ApprovalTemplateQuery Item(object vtIndex)
        {
            var item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateQuery>(
                ((SAPbobsCOM.ApprovalTemplateQueries) GetOriginalSapObject()).Item(vtIndex),this);
            // The lambda reads the field when it runs rather than holding the current COM object,
            // so after SetOriginalSapObject it calls Item with the same vtIndex on the replacement
            // object.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => approvaltemplatequeries.Item(vtIndex),
                NameMethod = "Item"
            });
            // Runs only after the child wrapper has been registered, passing the method name
            // alongside the collection.
            Execute(OriginalSapObject, "Item");
            return item;
        }

        public BaseLayer.DI.ApprovalTemplateQuery Add()
        {
            var item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateQuery>(((SAPbobsCOM.ApprovalTemplateQueries) GetOriginalSapObject()).Add(),this);
            // As in Item, the stored lambda calls Add again on whatever object the field holds at
            // the time it is invoked.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => approvaltemplatequeries.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return item;
        }

        public void ToXMLFile(string bstrFileName)
        {
            ((SAPbobsCOM.ApprovalTemplateQueries) GetOriginalSapObject()).ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns the COM result directly, without calling Execute.
            return ((SAPbobsCOM.ApprovalTemplateQueries)GetOriginalSapObject()).ToXMLString();
        }

        public string GetXMLSchema()
        {
            return ((SAPbobsCOM.ApprovalTemplateQueries) GetOriginalSapObject()).GetXMLSchema();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Releases the COM object and clears the field, so every later member that uses the field
        /// sees null.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return approvaltemplatequeries;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            approvaltemplatequeries = (SAPbobsCOM.ApprovalTemplateQueries)newObject;
        }

        #endregion


        /// <summary>
        /// Always throws NotSupportedException, so callers must walk the collection with Count and
        /// Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
