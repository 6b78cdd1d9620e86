/*
 * Wraps a ServiceGroupsParams collection from the SAP Business One DI API and forwards each call
 * to the COM object held in servicegroupsparams. Item and Add wrap the returned child with this
 * object as its parent. They then record how to fetch that child again in the inherited
 * disposables list. After the call, Execute is given the method name. DisposeImp releases the COM
 * object, and SetOriginalSapObject can replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceGroupsParams))]
    class ServiceGroupsParamsSap : BaseCOMBridge,  ServiceGroupsParams
    {
        SAPbobsCOM.ServiceGroupsParams servicegroupsparams;
        public SAPbobsCOM.ServiceGroupsParams OriginalSapObject
        {
            get { return servicegroupsparams; }   
            private set { servicegroupsparams = value; }
        }
        public ServiceGroupsParamsSap(SAPbobsCOM.ServiceGroupsParams __servicegroupsparams) 
        {
            OriginalSapObject = __servicegroupsparams;
        }

        string token;

        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }

        public int Count
        {
            get { return servicegroupsparams.Count; }
        }

        public ServiceGroupParams Item(object vtIndex)
        {
            // The raw COM child is fetched once here and wrapped with this object as parent, so
            // the wrapper and its descriptor can be tied back to this collection.
            dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceGroupParams>(servicegroupsparams.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => servicegroupsparams.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");

            return item;
        }

        public ServiceGroupParams Add()
        {
            dynamic added = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceGroupParams>(servicegroupsparams.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = added,
                GetOriginSAPValueMethod = () => servicegroupsparams.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");

            return added;
        }

        public void ToXMLFile(string bstrFileName)
        {
            servicegroupsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string xml = servicegroupsparams.ToXMLString();
            return xml;
        }

        public string GetXMLSchema()
        {
            string schema = servicegroupsparams.GetXMLSchema();
            return schema;
        }

        public override void DisposeImp()
        {
            // After release the field is null, so any later member access such as Count throws
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object original = servicegroupsparams;
            return original;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time; an object of another type fails
            // here with a binder exception.
            servicegroupsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
