/*
 * Wraps an SAP DI API DunningTermLines COM collection behind the CylaLia DunningTermLines
 * interface, passing every call through to the held COM object. Item and Add wrap the returned
 * line, record it in disposables with a delegate that repeats the COM call, then pass the method
 * name to Execute. DisposeImp releases the COM object, and GetEnumerator is not supported.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DunningTermLines))]
    internal class DunningTermLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DunningTermLines
    {
        SAPbobsCOM.DunningTermLines dunningtermlines;
        /// <summary>
        /// The setter is private, so only the constructor goes through it; SetOriginalSapObject
        /// writes the same field directly.
        /// </summary>
        public SAPbobsCOM.DunningTermLines OriginalSapObject { get { return dunningtermlines; } private set { dunningtermlines = value; } }

        public DunningTermLinesSap(SAPbobsCOM.DunningTermLines __dunningtermlines)
        {
            OriginalSapObject = __dunningtermlines;
        }

        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return dunningtermlines.Count; }

        }

        public CylaLia.BaseLayer.DI.DunningTermLine Item(object vtIndex)
        {
            // The wrapper is built with this collection as its parent and is returned as the
            // interface type.
            dynamic __ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTermLine>(dunningtermlines.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __ret,
                GetOriginSAPValueMethod = delegate () { return dunningtermlines.Item(vtIndex); },
                NameMethod = "Item"
            });
            // Execute runs only after the wrapper has been built and recorded.
            Execute(OriginalSapObject, "Item");
            return __ret;
        }

        public CylaLia.BaseLayer.DI.DunningTermLine Add()
        {
            dynamic __ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTermLine>(dunningtermlines.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __ret,
                GetOriginSAPValueMethod = delegate () { return dunningtermlines.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return __ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            dunningtermlines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {
            // Unlike the other members, ToXMLString and GetXMLSchema do not call Execute.
            string __ret = dunningtermlines.ToXMLString();
            return __ret;
        }

        public string GetXMLSchema()
        {
            string __ret = dunningtermlines.GetXMLSchema();
            return __ret;
        }

        public void Remove(object vtIndex)
        {
            dunningtermlines.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");

        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is null, any later member that reads it throws a
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return dunningtermlines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            dunningtermlines = (SAPbobsCOM.DunningTermLines)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers must loop from Count and Item instead, because foreach over this collection
            // throws.
            throw new System.NotSupportedException();
        }
    }
}
