/*
 * Wraps an SAPbobsCOM bin location attribute collection params COM object behind the project's
 * interface and forwards Count, Item, Add and the XML calls to it. Item and Add wrap the returned
 * element with this instance as its parent. They then register a descriptor that can fetch that
 * element from the COM object again, and call Execute with the method name. Every member shares
 * the one COM reference. DisposeImp releases that reference and clears it, so no member should be
 * used after disposal.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationAttributeCollectionParams))]
    internal class BinLocationAttributeCollectionParamsSap : BaseCOMBridge, BinLocationAttributeCollectionParams
    {
        #region InternalSapObject
        /// <summary>
        /// This is the only COM reference held here. Every forwarding member reads it directly, and
        /// it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.BinLocationAttributeCollectionParams originalObject;
        public SAPbobsCOM.BinLocationAttributeCollectionParams OriginalSapObject
        {

            get
            {
                return this.originalObject;
            }
            private set
            {
                this.originalObject = value;
            }
        }
        #endregion
        /// <summary>
        /// The token is kept only on this wrapper; nothing here passes it to the COM object.
        /// </summary>
        private string token;
        #region Constructor
        public BinLocationAttributeCollectionParamsSap(SAPbobsCOM.BinLocationAttributeCollectionParams __binlocationattributecollectionparams)
        {
            this.originalObject = __binlocationattributecollectionparams;
        }
        #endregion

        #region Properties

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token=value;
            }
        }

        public int Count
        {
            get
            {
                return originalObject.Count;
            }
        }
        #endregion

        #region Methods

        public BinLocationAttributeParams Item(object vtIndex)
        {
            dynamic res= Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationAttributeParams>(this.originalObject.Item(vtIndex),this);
            // The descriptor's lambda captures vtIndex, so running it again fetches the element at
            // the same index that was passed in.
            disposables.Add(new DisposeDecriptor() { BaseObject = res, GetOriginSAPValueMethod = () => this.originalObject.Item(vtIndex), NameMethod = "Item" }); ;
            Execute(this.OriginalSapObject, "Item");
            return res;

        }

        public BinLocationAttributeParams Add()
        {
            dynamic res=Wrapper.Wrapper.GetWrapper< SAPbobsCOM.BinLocationAttributeParams>(this.originalObject.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = res, GetOriginSAPValueMethod = () => this.originalObject.Add(), NameMethod = "Add" }); ;
            Execute(this.OriginalSapObject, "Add");
            return res;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.originalObject.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string res=this.originalObject.ToXMLString();
            return res;
        }

        public string GetXMLSchema()
        {
            string res = this.originalObject.GetXMLSchema();
            return res;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After the field is cleared, later calls such as Count throw NullReferenceException
            // instead of reaching a released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.originalObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not the matching SAPbobsCOM
            // collection type.
            this.originalObject = (SAPbobsCOM.BinLocationAttributeCollectionParams)newObject;
        }
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported, so a foreach over this wrapper throws; use Count and
            // Item instead.
            throw new System.NotSupportedException();
        }
    }
}
