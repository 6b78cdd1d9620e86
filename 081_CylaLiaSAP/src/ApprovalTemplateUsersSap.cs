/*
 * Adapts a SAPbobsCOM.ApprovalTemplateUsers collection to the CylaLia ApprovalTemplateUsers
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned child
 * through Wrapper.GetWrapper with this instance as parent. They then record the child in the
 * inherited disposables list and pass the method name to Execute. The XML output calls go straight
 * to the COM object. DisposeImp releases and clears that object, after which members that read the
 * field would dereference null.
 */
using CylaLia.BaseLayer;using CylaLia.BaseLayer.DI;using CylaLia.SAP.BaseCom;using PostSharp.Patterns.Diagnostics;using CylaLia.SAP.Common;using CylaLia.SAP.Wrapper;namespace CylaLia.SAP {[Log]
	 [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateUsers))]
    class ApprovalTemplateUsersSap : BaseCOMBridge,CylaLia.BaseLayer.DI.ApprovalTemplateUsers
    {
        SAPbobsCOM.ApprovalTemplateUsers approvaltemplateusers;
        public SAPbobsCOM.ApprovalTemplateUsers OriginalSapObject { get { return approvaltemplateusers; } private set { approvaltemplateusers = value; } }
              public ApprovalTemplateUsersSap(SAPbobsCOM.ApprovalTemplateUsers __approvaltemplateusers)
        {
            OriginalSapObject = __approvaltemplateusers;
        }
        string token;
        public string Token { get { return token; } set { token = value; } }
        public int Count { get { return approvaltemplateusers.Count; } }
        /// <summary>
        /// vtIndex is passed unchanged to the COM Item call, and the stored lambda captures it so
        /// the same child can be fetched again from the collection.
        /// </summary>
        public ApprovalTemplateUser Item(object vtIndex)
        {
            dynamic ojb2 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateUser>(approvaltemplateusers.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor { BaseObject = ojb2, GetOriginSAPValueMethod = () => approvaltemplateusers.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return ojb2;
        }
        public ApprovalTemplateUser Add()
        {
            dynamic ojb2 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateUser>(approvaltemplateusers.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = ojb2, GetOriginSAPValueMethod = () => approvaltemplateusers.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return ojb2;
        }
        public void ToXMLFile(string bstrFileName)
        {
            approvaltemplateusers.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var returnValue = approvaltemplateusers.ToXMLString();
            
            return returnValue;
        }
        public string GetXMLSchema()
        {
            var returnValue = approvaltemplateusers.GetXMLSchema();
            
            return returnValue;
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            
        }
        public override object GetOriginalSapObject()
        {
            var returnValue = approvaltemplateusers;
            
            return returnValue;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type fails at
            // this assignment rather than at compile time.
            approvaltemplateusers = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws, so callers walk the collection with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
