/*
 * Wraps a SAPbobsCOM approval-request-lines COM collection behind the CylaLia.BaseLayer.DI
 * interface. Item and Add wrap each returned line, record it in the inherited disposables list
 * with a delegate that can fetch the raw COM value again, then report the call through Execute.
 * The XML calls go straight to the COM object, and only ToXMLFile is reported.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequestLines))]
    class ApprovalRequestLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalRequestLines
    {
        /// <summary>
        /// Read by every member; SetOriginalSapObject replaces it and DisposeImp sets it to null.
        /// </summary>
        SAPbobsCOM.ApprovalRequestLines approvalrequestlines;
        [PostSharp.Patterns.Diagnostics.Log]
        public SAPbobsCOM.ApprovalRequestLines OriginalSapObject
        {
            get { return approvalrequestlines; }
            private set { approvalrequestlines = value; }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public ApprovalRequestLinesSap(SAPbobsCOM.ApprovalRequestLines __approvalrequestlines)
        {
            approvalrequestlines = __approvalrequestlines;
        }

        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        string token;
        [PostSharp.Patterns.Diagnostics.Log]
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// Not cached: each read goes to the COM collection.
        /// </summary>
        public int Count
        {
            get { return approvalrequestlines.Count; }

        }


        [PostSharp.Patterns.Diagnostics.Log]
        public ApprovalRequestLine Item(object vtIndex)
        {
            // The index goes to COM exactly as given, and this bridge is passed in with the raw
            // line.
            var res = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestLine>(approvalrequestlines.Item(vtIndex), this);
            // The delegate repeats the same Item call, so the base class can get the raw COM line
            // again for this wrapper.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () => approvalrequestlines.Item(vtIndex),
                NameMethod = nameof(Item)
            });
            Execute(OriginalSapObject, "Item");
            return res;
        }


        [PostSharp.Patterns.Diagnostics.Log]
        public ApprovalRequestLine Add()
        {
            // The new COM line is wrapped and recorded the same way as in Item.
            var res = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestLine>(approvalrequestlines.Add(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () => approvalrequestlines.Add(),
                NameMethod = nameof(Add)
            });
            Execute(OriginalSapObject, "Add");
            return res;
        }


        [PostSharp.Patterns.Diagnostics.Log]
        public void ToXMLFile(string bstrFileName)
        {
            approvalrequestlines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this call is not passed to Execute.
            string res;
            res = approvalrequestlines.ToXMLString();
            return res;
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public string GetXMLSchema()
        {
            string res;
            res = approvalrequestlines.GetXMLSchema();
            return res;
        }

        #region IBaseSap Members

        [PostSharp.Patterns.Diagnostics.Log]
        public override void DisposeImp()
        {
            // Once the field is cleared, members that use it throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public override object GetOriginalSapObject()
        {
            object res;
            res = approvalrequestlines;
            return res;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type fails
            // here.
            approvalrequestlines = (dynamic)newObject;

        }

        #endregion




        /// <summary>
        /// Enumeration is not supported, so callers must use Count with Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
