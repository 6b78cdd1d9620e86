/*
 * Wraps an SAP Business One DI API ResourcePropertyParamsCollection COM object behind the CylaLia
 * ResourcePropertyParamsCollection interface. Count and the XML members pass straight through to
 * the held COM object. Item and Add wrap the returned element with this as its parent, record a
 * descriptor in the inherited disposables list, then call the inherited Execute with the method
 * name. The held object comes from the constructor or SetOriginalSapObject, and DisposeImp
 * releases it.
 */
#region

using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

#endregion

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourcePropertyParamsCollection))]
    internal class ResourcePropertyParamsCollectionSap : BaseCOMBridge, ResourcePropertyParamsCollection
    {
        /// <summary>
        /// Single backing store for the COM object, shared by OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.ResourcePropertyParamsCollection resourcepropertyparamscollection;
        public SAPbobsCOM.ResourcePropertyParamsCollection OriginalSapObject
        {
            get => resourcepropertyparamscollection;
            private set => resourcepropertyparamscollection = value;
        }
        public ResourcePropertyParamsCollectionSap(SAPbobsCOM.ResourcePropertyParamsCollection __resourcepropertyparamscollection)
        {
            resourcepropertyparamscollection = __resourcepropertyparamscollection;
        }
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }
        public int Count { get => resourcepropertyparamscollection.Count; }
        public ResourcePropertyParams Item(object vtIndex)
        {
            var resourcepropertyparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourcePropertyParams>(resourcepropertyparamscollection.Item(vtIndex), this);
            // The descriptor keeps the wrapper with a lambda that calls Item again with the same
            // captured vtIndex, so the underlying element can be fetched again later.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = resourcepropertyparams,
                GetOriginSAPValueMethod = () => { return resourcepropertyparamscollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            this.Execute(this.OriginalSapObject, "Item");
            return resourcepropertyparams;
        }
        public ResourcePropertyParams Add()
        {
            var resourcepropertyparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourcePropertyParams>(resourcepropertyparamscollection.Add(), this);
            // Unlike Item, this lambda calls Add on the collection again rather than re-reading an
            // existing element.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = resourcepropertyparams,
                GetOriginSAPValueMethod = () => { return resourcepropertyparamscollection.Add(); },
                NameMethod = "Add"
            });
            this.Execute(this.OriginalSapObject, "Add");
            return resourcepropertyparams;
        }
        public void ToXMLFile(string bstrFileName)
        {
            resourcepropertyparamscollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return resourcepropertyparamscollection.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return resourcepropertyparamscollection.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once this runs the field is null, so any later member that dereferences it, such as
            // Count or Item, throws NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return resourcepropertyparamscollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, while null is
            // stored as is.
            resourcepropertyparamscollection = (SAPbobsCOM.ResourcePropertyParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
