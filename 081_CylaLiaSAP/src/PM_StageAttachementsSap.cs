/*
 * Exposes a SAPbobsCOM PM_StageAttachements COM collection through the PM_StageAttachements
 * interface by forwarding each call to the wrapped object. Item and Add wrap the returned element
 * with Wrapper.GetWrapper, passing this wrapper as parent. Each wrapped element is recorded in the
 * inherited disposables list before Execute is called with the method's name. DisposeImp releases
 * the COM object and clears the field, so it must be the last call.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_StageAttachements))]
    class PM_StageAttachementsSap : BaseCOMBridge, PM_StageAttachements
    {
        /// <summary>
        /// Wrapped COM collection that every member forwards to; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.PM_StageAttachements pm_stageattachements;
        private string _token;

        public SAPbobsCOM.PM_StageAttachements OriginalSapObject
        {
            get
            {
                return this.pm_stageattachements;
            }
            private set
            {
                this.pm_stageattachements = value;
            }
        }

        public PM_StageAttachementsSap(SAPbobsCOM.PM_StageAttachements __pm_stageattachements)
        {
            this.pm_stageattachements = __pm_stageattachements;
        }

        public string Token
        {
            get
            {
                return this._token;
            }
            set
            {
                _token = value;
            }
        }

        public int Count
        {
            get
            {
                return this.pm_stageattachements.Count;
            }
        }

        public PM_StageAttachement Item(object vtIndex)
        {
            // vtIndex is passed to the COM Item call unchanged, so it can be whatever index type
            // that COM method accepts.
            dynamic res = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_StageAttachement>(pm_stageattachements.Item(vtIndex), this);
            // Keeps the wrapper, a lambda that reads the raw element again, and the name "Item"
            // together in the inherited disposables list.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () => { return pm_stageattachements.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return res;
        }

        public PM_StageAttachement Add()
        {
            dynamic aobj;
            // Every call appends a new element to the COM collection and wraps that element.
            aobj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_StageAttachement>(pm_stageattachements.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = aobj,
                GetOriginSAPValueMethod = () => { return pm_stageattachements.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return aobj;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.pm_stageattachements.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this returns the COM result directly without calling Execute, as
            // GetXMLSchema does.
            var retVal = this.pm_stageattachements.ToXMLString();
            return retVal;
        }

        public string GetXMLSchema()
        {
            var retVal = this.pm_stageattachements.GetXMLSchema();
            return retVal;
        }

        public override void DisposeImp()
        {
            // Release comes first, then the field is nulled; afterwards any member that
            // dereferences it throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var retVal = this.pm_stageattachements;
            return retVal;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so a wrong object type fails
            // here rather than at compile time.
            this.pm_stageattachements = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
