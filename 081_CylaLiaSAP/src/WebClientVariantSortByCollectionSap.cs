/*
 * Wraps an SAP DI API WebClientVariantSortByCollection COM object behind the base-layer interface
 * and forwards each member to the held COM reference. Members that return child entries wrap them
 * through Wrapper.GetWrapper with this object as parent. They also record a DisposeDecriptor
 * holding the wrapper, a lambda that repeats the COM call, and the member name. Most forwarding
 * members then pass the COM object and member name to Execute, but the XML string and schema
 * getters do not. After DisposeImp releases the held COM reference, members that read it fail.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantSortByCollection))]
    internal class WebClientVariantSortByCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantSortByCollection
    {
        /// <summary>
        /// Single COM reference that every member reads; the constructor, OriginalSapObject's
        /// private setter and SetOriginalSapObject write it.
        /// </summary>
        SAPbobsCOM.WebClientVariantSortByCollection webclientvariantsortbycollection;

        public new SAPbobsCOM.WebClientVariantSortByCollection OriginalSapObject
        {
            get { return this.webclientvariantsortbycollection; }
            private set { this.webclientvariantsortbycollection = value; }
        }

        public WebClientVariantSortByCollectionSap(SAPbobsCOM.WebClientVariantSortByCollection __webclientvariantsortbycollection)
        {
            this.webclientvariantsortbycollection = __webclientvariantsortbycollection;
        }


        /// <summary>
        /// Kept only on the wrapper; no member here passes it to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return token;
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
                return this.webclientvariantsortbycollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.WebClientVariantSortBy Item(object vtIndex)
        {
            // The index goes to the COM Item call unchanged, and the returned entry is wrapped
            // with this object as parent before the cast to the base-layer type below.
            object __retObj1 = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantSortBy>(this.webclientvariantsortbycollection.Item(vtIndex), this);

            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = __retObj1,
                GetOriginSAPValueMethod = () => this.webclientvariantsortbycollection.Item(vtIndex),
                NameMethod = "Item"
            });

            Execute(this.OriginalSapObject, "Item");

            return (CylaLia.BaseLayer.DI.WebClientVariantSortBy)__retObj1;
        }

        public CylaLia.BaseLayer.DI.WebClientVariantSortBy Add()
        {
            object __retObj2 = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantSortBy>(this.webclientvariantsortbycollection.Add(), this);

            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = __retObj2,
                GetOriginSAPValueMethod = () => this.webclientvariantsortbycollection.Add(),
                NameMethod = "Add"
            });

            Execute(this.OriginalSapObject, "Add");

            return (CylaLia.BaseLayer.DI.WebClientVariantSortBy)__retObj2;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.webclientvariantsortbycollection.ToXMLFile(bstrFileName);

            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            object ____temp = this.webclientvariantsortbycollection.ToXMLString();

            // A null COM result is returned as null, and a non-string result makes the cast throw
            // InvalidCastException.
            return (((object)____temp) is null ? null : (string)____temp);
        }

        public string GetXMLSchema()
        {
            object ____temp = this.webclientvariantsortbycollection.GetXMLSchema();

            return (((object)____temp) is null ? null : (string)____temp);
        }

        public void Remove(object vtIndex)
        {
            this.webclientvariantsortbycollection.Remove(vtIndex);



            Execute(this.OriginalSapObject, "Remove");
        }



        public override void DisposeImp()
        {
            // The field is cleared after release, so later calls to Count, Item, Add or Remove
            // throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.webclientvariantsortbycollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast accepts null but throws InvalidCastException for any other type.
            this.webclientvariantsortbycollection = (SAPbobsCOM.WebClientVariantSortByCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Any enumeration, including foreach over this object, throws here; indexed access
            // goes through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
