/*
 * Adapts an SAPbobsCOM BOELines COM collection to the CylaLia.BaseLayer.DI.BOELines interface.
 * Item and Add each wrap the returned SAP line through Wrapper.GetWrapper, with this object as
 * parent. They then register a dispose descriptor that holds the wrapper and a lambda repeating
 * the SAP call, and pass the method name to Execute. The XML methods and Count read the wrapped
 * collection directly. DisposeImp releases that COM object and clears the reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.BOELines))]
    internal class BOELinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BOELines
    {
        #region ATTRIBUTES

        private SAPbobsCOM.BOELines boelines;
        private string jhp;

        #endregion

        #region PROPS

        public SAPbobsCOM.BOELines OriginalSapObject
        {
            get
            {
                return boelines;
            }

            private set
            {
                boelines = value;
            }
        }

        public BOELinesSap(SAPbobsCOM.BOELines __boelines)
        {
            OriginalSapObject = __boelines;
        }

        public string Token
        {
            get
            {
                return jhp;
            }

            set
            {
                jhp = value;
            }
        }


        public int Count
        {
            get
            {
                return boelines.Count;
            }
        }

        #endregion

        #region IMPLEMENTATION BOELines

        public CylaLia.BaseLayer.DI.BOELine Item(object vtIndex)
        {
            // The lambda captures vtIndex and reads the boelines field only when invoked, so after
            // SetOriginalSapObject it resolves the line against the replacement collection.
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOELine>(boelines.Item(vtIndex), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = __result, GetOriginSAPValueMethod = () => boelines.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return __result;
        }

        public CylaLia.BaseLayer.DI.BOELine Add()
        {
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOELine>(boelines.Add(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = __result, GetOriginSAPValueMethod = () => boelines.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return __result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            boelines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string __result = boelines.ToXMLString();
            return __result;
        }

        public string GetXMLSchema()
        {
            string __result = boelines.GetXMLSchema();
            return __result;
        }

        #endregion

        #region IMPL. BaseSAP

        /// <summary>
        /// Callers must not use Count, Item, Add or the XML methods after this runs, since they all
        /// dereference the field cleared here.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a BOELines
            // fails here instead of at compile time.
            boelines = (dynamic)newObject;
        }



        #endregion

        /// <summary>
        /// Enumeration is not supported, so callers walk the lines with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
