/*
 * Wraps an SAP DI API ResourceParamsCollection COM object behind the layer's own
 * ResourceParamsCollection interface and forwards each call to the object it holds. Item and Add
 * wrap the returned child through the Wrapper helper, with this collection as the parent. Each
 * child wrapper is recorded in the inherited disposables list, together with a delegate that
 * fetches its COM value again. Several calls are then reported to the base Execute method under
 * their member name.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceParamsCollection))]
    class ResourceParamsCollectionSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ResourceParamsCollection
    {
        #region fields
        private SAPbobsCOM.ResourceParamsCollection resourceparamscollection;
        
        #region MagedBaseObject Sematics
        /// <summary>
        /// Typed view of the wrapped field; the private setter lets DisposeImp clear the reference.
        /// </summary>
        public SAPbobsCOM.ResourceParamsCollection OriginalSapObject
        {
            get { return (SAPbobsCOM.ResourceParamsCollection)this.resourceparamscollection; }
            private set { this.resourceparamscollection = value; }
        }
        #endregion
        #endregion

        #region Équivalent À Constructeurs

        public ResourceParamsCollectionSap(SAPbobsCOM.ResourceParamsCollection __resourceparamscollection)
        {
            this.resourceparamscollection = __resourceparamscollection;
        }

        #endregion

        #region CylaLia.ResourceParamsCollection Implementation
        #region Propriétés



        /// <summary>
        /// Kept only in this wrapper; nothing here passes it to the COM object.
        /// </summary>
        private string token;
        public String Token
        {
            get { return this.token; }
            set { this.token = (String)value; }
        }

        public Int32 Count
        {
            // Read live from the COM collection on every access, so it reflects entries added
            // through Add.
            get { return this.resourceparamscollection.Count; }
        }

        #endregion

        #region Méthodes

        public BaseLayer.DI.ResourceParams Item(Object vtIndex)
        {
            // The index is passed unchanged to the COM Item call, and the resulting wrapper gets
            // this collection as its parent.
            object ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceParams>(this.resourceparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex, so the same entry can be read again from the COM
            // collection later.
            disposables.Add(new SAP.BaseCom.DisposeDecriptor() {BaseObject = ret,
                GetOriginSAPValueMethod = () => { return this.resourceparamscollection.Item(vtIndex); },
                NameMethod = "Item" });
            // Runs only after the child wrapper is registered, passing the COM object and the
            // member name.
            Execute(OriginalSapObject, "Item");
            return (BaseLayer.DI.ResourceParams)ret;
        }

        public BaseLayer.DI.ResourceParams Add()
        {
            object ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceParams>(this.resourceparamscollection.Add(), this);
            disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => { return this.resourceparamscollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return (BaseLayer.DI.ResourceParams)ret;
        }

        public void ToXMLFile(String bstrFileName)
        {
            this.resourceparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
    
        public String ToXMLString()
        {
            return this.resourceparamscollection.ToXMLString();
        }

        public String GetXMLSchema()
        {
            return this.resourceparamscollection.GetXMLSchema(); 
        }

        #endregion

        #endregion

        #region Disposable
        /// <summary>
        /// After this, the field is null, so Count, Item and the other forwarding members have no
        /// object to call.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        #endregion

        #region Original Object Utils
        public override object GetOriginalSapObject()
        {
            return this.resourceparamscollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a ResourceParamsCollection.
            this.resourceparamscollection = (SAPbobsCOM.ResourceParamsCollection)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration is not supported; read entries with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
