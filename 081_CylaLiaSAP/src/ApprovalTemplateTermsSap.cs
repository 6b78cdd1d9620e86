/*
 * Wraps an SAP DI API approval template terms collection behind the base-layer
 * ApprovalTemplateTerms interface. Item and Add wrap each SAP term through Wrapper.GetWrapper with
 * this collection as parent, record it in disposables with a lambda that can fetch the SAP value
 * again, then call Execute. The XML methods and Count pass straight through to the SAP object, and
 * DisposeImp releases it.
 */
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using System;
#pragma warning disable 108
#pragma warning disable 1591
#region usings

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

#endregion usings

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateTerms))]
    internal class ApprovalTemplateTermsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalTemplateTerms
    {
        /// <summary>
        /// Replaced by SetOriginalSapObject and set to null by DisposeImp, so members that read it
        /// fail once the bridge is disposed.
        /// </summary>
        public SAPbobsCOM.ApprovalTemplateTerms OriginalSapObject
        {
            get;
            private set;
        }

        public ApprovalTemplateTermsSap(SAPbobsCOM.ApprovalTemplateTerms __approvaltemplateterms)
        {
            OriginalSapObject = __approvaltemplateterms;
        }

        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return OriginalSapObject.Count; }
        }

		public CylaLia.BaseLayer.DI.ApprovalTemplateTerm Item(object vtIndex)
		{
            // The descriptor's lambda reads the same index from whatever OriginalSapObject holds
            // when it runs, so it follows a replacement made through SetOriginalSapObject.
            var Result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateTerm>(OriginalSapObject.Item(vtIndex), this);						
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = Result,
                GetOriginSAPValueMethod = () => { return OriginalSapObject.Item(vtIndex); },
                NameMethod = "Item",
            });
            Execute(OriginalSapObject, "Item");
			return Result;
		}

		public CylaLia.BaseLayer.DI.ApprovalTemplateTerm Add()
		{
            // The new term returned by SAP is wrapped and registered in disposables the same way
            // as in Item.
            var Result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateTerm>(OriginalSapObject.Add(), this);						
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = Result,
                GetOriginSAPValueMethod = () => { return OriginalSapObject.Add(); },
                NameMethod = "Add",
            });
            Execute(OriginalSapObject, "Add");
			return Result;
		}

		public void ToXMLFile(System.String bstrFileName)
		{
			OriginalSapObject.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public System.String ToXMLString()
		{
			return OriginalSapObject.ToXMLString();
		}

		public System.String GetXMLSchema()
		{
			return OriginalSapObject.GetXMLSchema();
		}

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #region IBaseCom
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion throws at runtime if newObject is not an
            // SAPbobsCOM.ApprovalTemplateTerms.
            OriginalSapObject = (dynamic)newObject;
        }
        #endregion IBaseCom


        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this collection fails here, so callers walk it with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }

}
