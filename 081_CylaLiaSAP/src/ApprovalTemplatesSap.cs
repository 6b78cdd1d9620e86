/*
 * Wraps an SAP Business One DI API ApprovalTemplates COM collection behind the
 * BaseLayer.DI.ApprovalTemplates interface. Templates reached through Item or Add are wrapped by
 * Wrapper.GetWrapper with this object as parent, then recorded in the inherited disposables list
 * with a callback that repeats the SAP call. Item, Add and ToXMLFile each then call Execute with
 * the method's name. Count and the XML methods pass straight to the COM object, which DisposeImp
 * releases.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

using SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(ApprovalTemplates))]
    class ApprovalTemplatesSap : BaseCOMBridge, BaseLayer.DI.ApprovalTemplates
    {
        /// <summary>
        /// Every member reads this field, so once DisposeImp sets it to null those members throw
        /// NullReferenceException.
        /// </summary>
        private ApprovalTemplates approvaltemplates;

        public ApprovalTemplates OriginalSapObject
        {
            get
            {
                return approvaltemplates;
            }
            private set
            {
                approvaltemplates = value;
            }
        }

        public ApprovalTemplatesSap(ApprovalTemplates __approvaltemplates)
        {
            approvaltemplates = __approvaltemplates;
        }

        string token;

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
                return approvaltemplates.Count;
            }
        }

        public BaseLayer.DI.ApprovalTemplate Item(object vtIndex)
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<ApprovalTemplate>(approvaltemplates.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a lambda that calls Item again with the same
            // vtIndex, so the SAP value can be fetched afresh later.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => approvaltemplates.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            BaseLayer.DI.ApprovalTemplate ApprovalTemplate = wrapper;
            return ApprovalTemplate;
        }

        public BaseLayer.DI.ApprovalTemplate Add()
        {
            dynamic ApprovalTemplate = Wrapper.Wrapper.GetWrapper<ApprovalTemplate>(approvaltemplates.Add(), this);
            // Running the stored lambda calls Add on the collection again, creating a new template
            // rather than returning this one.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ApprovalTemplate,
                GetOriginSAPValueMethod = () => approvaltemplates.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            BaseLayer.DI.ApprovalTemplate result = ApprovalTemplate;
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            approvaltemplates.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return approvaltemplates.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return approvaltemplates.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so no stale reference to
            // the released object stays in the wrapper.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return approvaltemplates;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any object that is not an
            // ApprovalTemplates.
            approvaltemplates = ((ApprovalTemplates)(newObject));
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always fails here, so the collection has to be walked with Count and
            // Item.
            throw new System.NotSupportedException();
        }
    }
}
