/*
 * Forwards each line operation (Delete, Add, SetCurrentLine) to the wrapped document_lines object,
 * then passes the operation's name with OriginalSapObject to Execute; disposal releases that
 * object as a COM object.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines
    {
        public void Delete()
        {
            document_lines.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public void Add()
        {
            document_lines.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            document_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared after release so this wrapper keeps no reference to the released COM object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return document_lines;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to the field's type until run time.
            document_lines = (dynamic)newObject;
        }
    }
}
