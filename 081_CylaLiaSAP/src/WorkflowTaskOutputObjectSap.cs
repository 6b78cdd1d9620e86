/*
 * Adapts a SAPbobsCOM workflow task output object to the CylaLia DI interface by holding one COM
 * instance and forwarding calls to it. Property reads go straight to the COM object, while Token
 * lives only in this wrapper. The XML load and save methods call the COM object first and then
 * pass it, with the method name, to Execute from BaseCOMBridge. DisposeImp releases the COM object
 * and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTaskOutputObject))]
    internal class WorkflowTaskOutputObjectSap:BaseCOMBridge,CylaLia.BaseLayer.DI.WorkflowTaskOutputObject
    {
        /// <summary>
        /// One backing field is shared by the property, the constructor, every forwarding member
        /// and the base-class overrides, so SetOriginalSapObject redirects all later calls.
        /// </summary>
        private SAPbobsCOM.WorkflowTaskOutputObject __workflowtaskoutputobject;
public SAPbobsCOM.WorkflowTaskOutputObject OriginalSapObject
        {
            get { return __workflowtaskoutputobject; }
            private set { __workflowtaskoutputobject = value; }
        }

public WorkflowTaskOutputObjectSap(SAPbobsCOM.WorkflowTaskOutputObject __workflowtaskoutputobject)
        {
            OriginalSapObject = __workflowtaskoutputobject;
        }

/// <summary>
/// This value is kept only in this wrapper and is never written to or read from the COM object.
/// </summary>
private string _Token;
public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }
public int TaskID
        {
            get { return __workflowtaskoutputobject.TaskID; }
        }
public string LineId
        {
            get { return __workflowtaskoutputobject.LineId; }
        }
public string Type
        {
            get { return __workflowtaskoutputobject.Type; }
        }
public string Key
        {
            get { return __workflowtaskoutputobject.Key; }
        }
public string SubType
        {
            get { return __workflowtaskoutputobject.SubType; }
        }
public void ToXMLFile(string bstrFileName)
        {
            __workflowtaskoutputobject.ToXMLFile(bstrFileName);
            // This runs only after the COM call returns; if ToXMLFile throws, Execute is not
            // reached.
            Execute(OriginalSapObject, "ToXMLFile");
        }

public string ToXMLString()
        {
            return __workflowtaskoutputobject.ToXMLString();
        }

public string GetXMLSchema()
        {
            return __workflowtaskoutputobject.GetXMLSchema();
        }

public void FromXMLFile(string bstrFileName)
        {
            __workflowtaskoutputobject.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

public void FromXMLString(string bstrXML)
        {
            __workflowtaskoutputobject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

public override void DisposeImp()
        {
            // The object is released before the reference is cleared, because clearing it first
            // would pass null to the release call.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
public override object GetOriginalSapObject()
        {
            return __workflowtaskoutputobject;
        }
public override void SetOriginalSapObject(object newObject)
        {
        // The cast throws InvalidCastException for any other non-null type, while null passes
        // through.
        this.__workflowtaskoutputobject = (SAPbobsCOM.WorkflowTaskOutputObject)newObject;
        }
    }
}
