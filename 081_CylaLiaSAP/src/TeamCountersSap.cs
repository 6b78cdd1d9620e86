/*
 * Wraps an SAP Business One TeamCounters COM collection and forwards each call to the raw object
 * it holds. Item and Add wrap the child that comes back with GetWrapper. They record that child in
 * the inherited disposables list, along with a lambda that repeats the raw call. They then pass
 * the raw collection and the method name to Execute. DisposeImp releases the held COM object and
 * clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TeamCounters))]
    class TeamCountersSap:BaseCOMBridge, TeamCounters
    {
        private SAPbobsCOM.TeamCounters teamcounters;
        private string token;
        public SAPbobsCOM.TeamCounters OriginalSapObject { get => teamcounters; private set => teamcounters = value; }
        public TeamCountersSap(SAPbobsCOM.TeamCounters __teamcounters)
        {
            teamcounters = __teamcounters;
        }

        public string Token { get => token; set => token = value; }

        public int Count => teamcounters.Count;

        public TeamCounter Item(object vtIndex)
        {
            // The descriptor's lambda captures vtIndex, so the same raw item can be fetched again
            // by its index.
            var item = teamcounters.Item(vtIndex).GetWrapper(this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => teamcounters.Item(vtIndex),
                NameMethod = "Item",

            });
            Execute(OriginalSapObject, "Item");
            TeamCounter Item = item;
            return Item;
        }

        public TeamCounter Add()
        {
            var o = teamcounters.Add().GetWrapper(this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = o,
                GetOriginSAPValueMethod = () => teamcounters.Add(),
                NameMethod = "Add",

            });
            Execute(OriginalSapObject, "Add");
            TeamCounter add = o;
            return add;
        }

        public void ToXMLFile(string bstrFileName)
        {
            teamcounters.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile and Remove, this method and GetXMLSchema return the raw result
            // without calling Execute.
            string xml = teamcounters.ToXMLString();
            return xml;
        }

        public string GetXMLSchema()
        {
            var xml = teamcounters.GetXMLSchema();
            return xml;
        }

        public void Remove(object vtIndex)
        {
            teamcounters.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // The reference is cleared after release, so the wrapper no longer points at the
            // released COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var temp = teamcounters;
            return temp;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Through dynamic, any object compiles here, but a value that does not convert to
            // TeamCounters fails at run time.
            teamcounters = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported, so callers must loop from Count down or up with Item.
            throw new System.NotSupportedException();
        }
    }
}
