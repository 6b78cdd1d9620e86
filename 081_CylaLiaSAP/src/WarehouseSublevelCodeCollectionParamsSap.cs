/*
 * Wraps an SAPbobsCOM warehouse sublevel code collection behind the CylaLia interface of the same
 * name, forwarding each call to the held COM object. Item and Add turn each raw element into a
 * wrapper with this object as parent. They record it in the inherited disposables list with a
 * delegate that repeats the raw call, then pass the method name to the inherited Execute.
 * SetOriginalSapObject replaces the COM reference and DisposeImp releases it, after which members
 * that read it fail.
 */
namespace CylaLia.SAP
{
    #region Using
    using System;

    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    #endregion

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WarehouseSublevelCodeCollectionParams))]
    internal class WarehouseSublevelCodeCollectionParamsSap : SAP.BaseCom.BaseCOMBridge, WarehouseSublevelCodeCollectionParams, IDisposable, IBaseSap
    {
        #region Wrapped object
        /// <summary>
        /// The single raw COM reference; every forwarding member reads it, and DisposeImp sets it
        /// to null.
        /// </summary>
        private SAPbobsCOM.WarehouseSublevelCodeCollectionParams warehousesublevelcodecollectionparams;
        /// <summary>
        /// Hides the inherited member of the same name with one typed as the SAPbobsCOM collection;
        /// the private setter keeps reassignment inside this class.
        /// </summary>
        public new SAPbobsCOM.WarehouseSublevelCodeCollectionParams OriginalSapObject
        {
            get
            {
                return this.warehousesublevelcodecollectionparams;
            }
            private set
            {
                this.warehousesublevelcodecollectionparams = value;
            }
        }
        #endregion
        #region constructor & destructor
        public WarehouseSublevelCodeCollectionParamsSap(SAPbobsCOM.WarehouseSublevelCodeCollectionParams __warehousesublevelcodecollectionparams)
        {
            this.warehousesublevelcodecollectionparams = __warehousesublevelcodecollectionparams;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Token is only stored here; no other member of this class reads it or passes it to the
        /// COM object.
        /// </summary>
        private string sql;
        public string Token
        {
            get
            {
                return this.sql;
            }
            set
            {
                this.sql = value;
            }
        }
        /// <summary>
        /// Read from the COM object on each call, so it includes elements appended through Add;
        /// fails once DisposeImp has nulled the reference.
        /// </summary>
        public int Count
        {
            get
            {
                return this.warehousesublevelcodecollectionparams.Count;
            }
        }
        #endregion
        #region Methods

        public WarehouseSublevelCodeParams Item(object vtIndex)
        {
            // Because ret is dynamic, the conversion to WarehouseSublevelCodeParams happens at
            // runtime on return, so a wrapper that does not implement that interface throws there.
            dynamic ret = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WarehouseSublevelCodeParams>(this.warehousesublevelcodecollectionparams.Item(vtIndex), this);
            disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = delegate () { return this.warehousesublevelcodecollectionparams.Item(vtIndex); },
                NameMethod = "Item",
            });
            this.Execute(this.OriginalSapObject, "Item");
            return (dynamic)(ret);
        }

        public WarehouseSublevelCodeParams Add()
        {
            // Add on the raw collection appends a new element, which is wrapped and recorded the
            // same way as in Item.
            dynamic ret = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WarehouseSublevelCodeParams>(this.warehousesublevelcodecollectionparams.Add(), this);
            disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = delegate () { return this.warehousesublevelcodecollectionparams.Add(); },
                NameMethod = "Add",
            });
            this.Execute(this.OriginalSapObject, "Add");
            return (dynamic)(ret);
        }
        public void ToXMLFile(string bstrFileName)
        {
            warehousesublevelcodecollectionparams.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            string _return = warehousesublevelcodecollectionparams.ToXMLString();
            return _return;
        }
        public string GetXMLSchema()
        {
            string _return = warehousesublevelcodecollectionparams.GetXMLSchema();
            return _return;
        }
        #endregion
        
        #region IDisposable Members
        /// <summary>
        /// Releases the COM object first, then nulls the reference, so GetOriginalSapObject returns
        /// null afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        #region IBaseBridge
        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion runs at runtime, so an object that is not the SAPbobsCOM
            // collection type throws here instead of being stored.
            this.OriginalSapObject = (dynamic)newObject;
        }
        #endregion
    }
}
