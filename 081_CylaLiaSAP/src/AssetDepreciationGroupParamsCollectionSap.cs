/*
 * Wraps a COM asset depreciation group params collection behind the CylaLia interface and forwards
 * each call to the held COM object. Item and Add wrap the returned COM element with
 * Wrapper.GetWrapper, passing this collection as parent. They record a descriptor in the inherited
 * disposables list and then call Execute with the method name. The XML members pass straight
 * through. DisposeImp releases the COM object, and Get/SetOriginalSapObject read or replace it.
 */
namespace CylaLia.SAP {
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetDepreciationGroupParamsCollection))]
    internal class AssetDepreciationGroupParamsCollectionSap : BaseCOMBridge, AssetDepreciationGroupParamsCollection, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every member reads this field, and DisposeImp sets it to null, so calling a member after
        /// disposal throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.AssetDepreciationGroupParamsCollection assetdepreciationgroupparamscollection;
        /// <summary>
        /// Only stored and returned here; no shown member reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.AssetDepreciationGroupParamsCollection OriginalSapObject
        {
            get
            {
                return this.assetdepreciationgroupparamscollection;
            }
            private set
            {
                this.assetdepreciationgroupparamscollection = value;
            }
        }
        public AssetDepreciationGroupParamsCollectionSap(SAPbobsCOM.AssetDepreciationGroupParamsCollection __assetdepreciationgroupparamscollection)
        {
            this.assetdepreciationgroupparamscollection = __assetdepreciationgroupparamscollection;
        }
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        public int Count
        {
            get
            {
                // Read live from the COM object on each access, so it follows additions made
                // through Add.
                return this.assetdepreciationgroupparamscollection.Count;
            }
        }
        public CylaLia.BaseLayer.DI.AssetDepreciationGroupParams Item(object vtIndex)
        {
            dynamic value;
            // vtIndex is passed to COM unchanged as an object, so the COM Item decides how it is
            // interpreted.
            value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDepreciationGroupParams>(this.assetdepreciationgroupparamscollection.Item(vtIndex),this);
            // The descriptor pairs the wrapper with a lambda that repeats the same Item call with
            // the captured vtIndex, tagged with the method name.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject=value,
                GetOriginSAPValueMethod=new System.Func<object>(()=>
                {
                    return this.assetdepreciationgroupparamscollection.Item(vtIndex);
                })
                ,
                NameMethod="Item"
            }
            );
            // Runs after the wrapper is built and registered, passing the raw COM object and the
            // method name.
            this.Execute(this.OriginalSapObject,"Item");
            return value;
        }
        public CylaLia.BaseLayer.DI.AssetDepreciationGroupParams Add()
        {
            dynamic value;
            value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDepreciationGroupParams>(this.assetdepreciationgroupparamscollection.Add(),this);
            // As in Item, the stored lambda calls the COM Add again rather than returning the
            // element already wrapped.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject=value,
                GetOriginSAPValueMethod=new System.Func<object>(()=>
                {
                    return this.assetdepreciationgroupparamscollection.Add();
                })
                ,
                NameMethod="Add"
            }
            );
            this.Execute(this.OriginalSapObject,"Add");
            return value;
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.assetdepreciationgroupparamscollection.ToXMLFile(bstrFileName);
            // Of the XML members, only ToXMLFile calls Execute.
            this.Execute(this.OriginalSapObject,"ToXMLFile");
        }
        public string ToXMLString()
        {
            return this.assetdepreciationgroupparamscollection.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return this.assetdepreciationgroupparamscollection.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Nulling after release means later members throw instead of reaching a released COM
            // object.
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.assetdepreciationgroupparamscollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of the wrong type
            // fails here rather than at compile time.
            this.assetdepreciationgroupparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported, so callers walk the collection with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
