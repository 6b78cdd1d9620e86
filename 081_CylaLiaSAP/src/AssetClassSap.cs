/*
 * Exposes an SAP Business One asset class COM object through the CylaLia AssetClass interface by
 * forwarding almost every member to the wrapped SAPbobsCOM.AssetClass. Plain properties read and
 * write the COM object directly. The asset type is translated between the two enum types. The
 * nested collection is wrapped lazily on first access and registered with the base bridge's
 * disposables. The base bridge reaches the underlying object through GetOriginalSapObject and
 * SetOriginalSapObject, and DisposeImp releases it.
 */
using System.Diagnostics;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;



namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetClass))]
    class AssetClassSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AssetClass
    {
        /// <summary>
        /// The wrapped COM object that each forwarding member reads; DisposeImp sets it to null.
        /// </summary>
        SAPbobsCOM.AssetClass assetclass;

        /// <summary>
        /// Cached wrapper for the nested collection, which stays null until AssetClassCollection is
        /// first read.
        /// </summary>
        [Wraps(WrapperType = typeof(SAPbobsCOM.AssetClassCollection),IsSigleton = true)]
        CylaLia.BaseLayer.DI.AssetClassCollection assetclasscollection;
        public SAPbobsCOM.AssetClass OriginalSapObject
        {
            [DebuggerStepThrough]
            get
            {
                return this.assetclass;
            }
            [DebuggerStepThrough]
            private set
            {
                this.assetclass = value;
            }
        }

        public AssetClassSap(SAPbobsCOM.AssetClass __assetclass)
        {
            this.assetclass = __assetclass;
        }

        /// <summary>
        /// Kept only on this wrapper; unlike the other properties it is never passed to the COM
        /// object.
        /// </summary>
        [Converter]
        public string Token
        {
            [DebuggerStepThrough] get;
            [DebuggerStepThrough] set;
        }

        [Converter]
        public string Code
        {
            get
            {
                return assetclass.Code;
            }
            set
            {
                assetclass.Code = value;
            }
        }

        [Converter]
        public string Description
        {
            get
            {
                return assetclass.Description;
            }
            set
            {
                assetclass.Description = value;
            }
        }

        [Converter]
        public CylaLia.BaseLayer.DI.AssetTypeEnum AssetType
        {
            get
            {
                // Both directions go through Wrapper.ConvertEnum with the target enum as the type
                // argument, so reading yields the CylaLia enum and writing yields the SAP enum.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AssetTypeEnum>(assetclass.AssetType);
            }
            set
            {
                assetclass.AssetType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssetTypeEnum>(value);
            }
        }

        [Converter]
        public double ValueLimitFrom
        {
            get
            {
                return assetclass.ValueLimitFrom;
            }
            set
            {
                assetclass.ValueLimitFrom = value;
            }
        }

        [Converter]
        public double ValueLimitTo
        {
            get
            {
                return assetclass.ValueLimitTo;
            }
            set
            {
                assetclass.ValueLimitTo = value;
            }
        }

        [Converter]
        public BaseLayer.DI.AssetClassCollection AssetClassCollection
        {
            get
            {
                // Only the first read builds the wrapper, and later reads return the cached
                // instance; if GetWrapper returns null, the next read tries again.
                if (assetclasscollection == null)
                {
                    this.assetclasscollection =   Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetClassCollection>(this.assetclass.AssetClassCollection, this);
                    // The descriptor pairs the wrapper and the property name with a delegate that
                    // fetches the collection afresh from whatever object assetclass holds when it
                    // is called.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.assetclasscollection,
                        GetOriginSAPValueMethod = () => { return this.assetclass.AssetClassCollection; },
                        NameProperty = "AssetClassCollection"
                    });
                }
                return assetclasscollection;
            }
        }

        [Converter]
        public int BPLID
        {
            get
            {
                return assetclass.BPLID;
            }
            set
            {
                assetclass.BPLID = value;
            }
        }

        [Converter]
        public int AttributeGroup
        {
            get
            {
                return assetclass.AttributeGroup;
            }
            set
            {
                assetclass.AttributeGroup = value;
            }
        }

        [Converter(ReturnValue = true)]
        public void ToXMLFile(string bstrFileName)
        {
            // The void XML methods follow the COM call with Execute on the same object and the
            // method's name, while the string-returning ones below return the COM result without
            // it.
            assetclass.ToXMLFile(bstrFileName); Execute(this.OriginalSapObject, "ToXMLFile");
        }

        [Converter(ReturnValue = true)]
        public string ToXMLString()
        {

            return assetclass.ToXMLString();
        }

        [Converter(ReturnValue = true)]
        public string GetXMLSchema()
        {

            return assetclass.GetXMLSchema();
        }

        [Converter(ReturnValue = true)]
        public void FromXMLFile(string bstrFileName)
        {
            assetclass.FromXMLFile(bstrFileName); Execute(this.OriginalSapObject, "FromXMLFile");
        }

        [Converter(ReturnValue = true)]
        public void FromXMLString(string bstrXML)
        {
            assetclass.FromXMLString(bstrXML); Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference first and then clears the field, so any later read of a
            // forwarding property throws a null reference exception.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.assetclass;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not an
            // AssetClass fails here with a binder exception rather than at compile time.
            this.assetclass = (dynamic)newObject;
        }
    }
}
