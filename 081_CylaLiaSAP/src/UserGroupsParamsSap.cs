/*
 * Wraps an SAP Business One COM UserGroupsParams collection behind the CylaLia DI UserGroupsParams
 * interface. Count and the XML methods pass straight through to the COM object. Item and Add wrap
 * each returned child with Wrapper.GetWrapper, naming this object as parent, and record a
 * DisposeDecriptor in the inherited disposables list before calling Execute with the method name.
 * DisposeImp releases the underlying COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Log(AttributePriority = -1000, AttributeExclude = true)]
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserGroupsParams))]
    class UserGroupsParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.UserGroupsParams
    {

        /// <summary>
        /// The wrapped COM collection. It becomes null after DisposeImp, so any later member call
        /// on it throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.UserGroupsParams usergroupsparams;
        /// <summary>
        /// Only stored and returned through Token; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.UserGroupsParams OriginalSapObject
        {

            get { return usergroupsparams; }
            private set { usergroupsparams = value; }
        }


        public UserGroupsParamsSap(SAPbobsCOM.UserGroupsParams __usergroupsparams)
        {

            this.usergroupsparams = __usergroupsparams;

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
                return this.usergroupsparams.Count;
            }
        }


        /// <summary>
        /// Returns the wrapped child, typed as dynamic, so it must be a CylaLia UserGroupParams
        /// wrapper at runtime or the return conversion fails.
        /// </summary>
        public CylaLia.BaseLayer.DI.UserGroupParams Item(object vtIndex)
        {

            dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper< SAPbobsCOM.UserGroupParams>(usergroupsparams.Item(vtIndex), this);

            // The delegate reads the usergroupsparams field when it runs, not when it is created,
            // so after SetOriginalSapObject it uses the replacement object with the same vtIndex.
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = (wrapper),
                GetOriginSAPValueMethod = () => this.usergroupsparams.Item(vtIndex),
                NameMethod = "Item",
            });
            this.Execute(this.OriginalSapObject, "Item");
            return wrapper;


        }


        public CylaLia.BaseLayer.DI.UserGroupParams Add()
        {

            // Same wrap, register and Execute sequence as Item, recorded under the name "Add".
            dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserGroupParams>(usergroupsparams.Add(), this);

            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = (wrapper),
                GetOriginSAPValueMethod = () => this.usergroupsparams.Add(),
                NameMethod = "Add",
            });
            this.Execute(this.OriginalSapObject, "Add");
            return wrapper;


        }
      

        public void ToXMLFile(string bstrFileName)
        {

            this.usergroupsparams.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");

        }


        public string ToXMLString()
        {

            string xml = this.usergroupsparams.ToXMLString();
            return xml;

        }


        public string GetXMLSchema()
        {

            string schema = this.usergroupsparams.GetXMLSchema();
            return schema;

        }

        public override void DisposeImp()
        {

            // The field is set to null afterwards so later calls cannot reach the released COM
            // object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {

            return this.usergroupsparams;

        }

        public override void SetOriginalSapObject(object newObject)
        {

            // Through dynamic, the type check happens at runtime. An object that cannot convert
            // fails here, not at compile time.
            this.usergroupsparams = (dynamic)newObject;

        }


        public System.Collections.IEnumerator GetEnumerator()
        {
            // A foreach over this wrapper throws; elements are reached through Count and Item.
            throw new System.NotSupportedException();
        }
    }

}
