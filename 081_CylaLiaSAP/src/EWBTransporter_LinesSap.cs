#region Option explicit

// ReSharper disable RedundantUsingDirective
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
// ReSharper restore RedundantUsingDirective

#endregion
namespace CylaLia.SAP
{
    /// <summary>
    /// Wraps the SAPbobsCOM.EWBTransporter_Lines COM collection, forwarding each member to it and
    /// wrapping each line it returns so that the line can be tracked for disposal.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EWBTransporter_Lines))]
    internal class EWBTransporter_LinesSap: CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EWBTransporter_Lines
    {
        /// <summary>
        /// Every member reads this wrapped COM collection, and DisposeImp sets it to null, so
        /// members called after disposal have no collection to reach.
        /// </summary>
        private SAPbobsCOM.EWBTransporter_Lines ewbtransporter_lines;

        #region sapObject Wrapper

        [Log]
        public SAPbobsCOM.EWBTransporter_Lines OriginalSapObject
        {
            get { return ewbtransporter_lines; }
            private set { ewbtransporter_lines = value; }
        }

        [Log]
        public EWBTransporter_LinesSap(SAPbobsCOM.EWBTransporter_Lines __ewbtransporter_lines)
        {
            // The COM object is stored as given, with no null check.
            ewbtransporter_lines = __ewbtransporter_lines;

        }

        private string token;

        [Log]
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        #endregion

        #region Interface implementation
        [Log]
        public int Count
        {
            // The count is read from the COM collection on each call, so it reflects lines added
            // or removed since the last read.
            get { return ewbtransporter_lines.Count; }
        }

        [Log]
        public CylaLia.BaseLayer.DI.EWBTransporter_Line Item(
            object vtIndex)
        {
            object item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporter_Line>(ewbtransporter_lines.Item(vtIndex), this);
            // Records the wrapper along with a lambda that can fetch the same SAP line again by
            // the captured vtIndex.
            disposables.Add(new DisposeDecriptor() {BaseObject = item, GetOriginSAPValueMethod = () => ewbtransporter_lines.Item(vtIndex), NameMethod = "Item"});
            Execute(OriginalSapObject, "Item");
            // The dynamic cast turns the object-typed wrapper into the interface at run time and
            // throws if the wrapper does not implement it.
            return (dynamic)item;
        }

        [Log]
        public CylaLia.BaseLayer.DI.EWBTransporter_Line Add()
        {
            object item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporter_Line>(ewbtransporter_lines.Add(), this);
            // Calling this stored lambda runs Add on the collection again.
            disposables.Add(new DisposeDecriptor() {BaseObject = item, GetOriginSAPValueMethod = () => ewbtransporter_lines.Add(), NameMethod = "Add"});
            Execute(OriginalSapObject, "Add");
            return (dynamic)item;
        }

        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            ewbtransporter_lines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [Log]
        public string ToXMLString()
        {
            // The XML text comes straight from COM, and unlike ToXMLFile no Execute call follows.
            return ewbtransporter_lines.ToXMLString();
        }

        [Log]
        public string GetXMLSchema()
        {
            return ewbtransporter_lines.GetXMLSchema();
        }

        [Log]
        public void Remove(object vtIndex)
        {
            ewbtransporter_lines.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        #endregion

        [Log]
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, because releasing needs
            // the reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            return ewbtransporter_lines;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at run time and throws if newObject is not an
            // EWBTransporter_Lines.
            ewbtransporter_lines = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // A foreach over this collection throws, so callers must loop from Count and use Item.
            throw new System.NotSupportedException();
        }
    }
}
