/*
 * Wraps an SAP DI API ResourceFixedAssets collection behind the CylaLia ResourceFixedAssets
 * interface and forwards each call to the held COM object. Item and Add wrap the returned child
 * row through Wrapper.GetWrapper, with this bridge as parent. They record the row in the inherited
 * disposables list, then pass the SAP object and method name to Execute. ToXMLFile and Remove also
 * call Execute after forwarding, while ToXMLString and GetXMLSchema only forward. Enumeration is
 * not supported.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this bridge to the SAP COM type it stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceFixedAssets))]
    class ResourceFixedAssetsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceFixedAssets
    {
        /// <summary>
        /// The wrapped COM collection is set by the constructor or SetOriginalSapObject and set to
        /// null by DisposeImp.
        /// </summary>
        private SAPbobsCOM.ResourceFixedAssets resourcefixedassets;
        public SAPbobsCOM.ResourceFixedAssets OriginalSapObject
        {
            get
            {
                return resourcefixedassets;
            }

            private set
            {
                resourcefixedassets = value;
            }
        }
        public ResourceFixedAssetsSap(SAPbobsCOM.ResourceFixedAssets __resourcefixedassets)
        {
            resourcefixedassets = __resourcefixedassets;
        }

        private string token;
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
                return resourcefixedassets.Count;
            }
        }
        public CylaLia.BaseLayer.DI.ResourceFixedAsset Item(object vtIndex)
        {
            {
                // The descriptor's lambda reads the field when it runs, so after
                // SetOriginalSapObject swaps the COM object it fetches the item by the same
                // vtIndex from the new object.
                var __disposable_object = Wrapper.Wrapper.GetWrapper(resourcefixedassets.Item(vtIndex), this);
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = __disposable_object,
                    GetOriginSAPValueMethod = () => resourcefixedassets.Item(vtIndex),
                    NameMethod = "Item"
                });
                Execute(this.OriginalSapObject, nameof(Item));
                return __disposable_object;
            }
        }
        public CylaLia.BaseLayer.DI.ResourceFixedAsset Add()
        {
            {
                // Add on the SAP collection creates a new row and returns it, and that row is what
                // gets wrapped here.
                var __disposable_object = Wrapper.Wrapper.GetWrapper(resourcefixedassets.Add(), this);
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = __disposable_object,
                    GetOriginSAPValueMethod = () => resourcefixedassets.Add(),
                    NameMethod = "Add"
                });
                Execute(this.OriginalSapObject, nameof(Add));
                return __disposable_object;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            resourcefixedassets.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, nameof(ToXMLFile));
            return;
        }
        public string ToXMLString()
        {
            return resourcefixedassets.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return resourcefixedassets.GetXMLSchema();
        }
        public void Remove(object vtIndex)
        {
            resourcefixedassets.Remove(vtIndex);
            Execute(this.OriginalSapObject, nameof(Remove));
            return;
        }
        public override void DisposeImp()
        {
            // Releases the COM reference and clears the field, so members used after disposal see
            // a null object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return resourcefixedassets;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at runtime, so a newObject of the wrong type fails here
            // rather than at compile time.
            this.resourcefixedassets = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers must walk the collection with Count and Item, since foreach through this
            // method throws.
            throw new System.NotSupportedException();
        }
    }
}
