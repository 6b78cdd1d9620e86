/*
 * Exposes an SAP Business One project stage collection through the PM_StagesCollection interface
 * by forwarding each member to the held COM object. Item and Add wrap the returned stage in a
 * wrapper bound to this bridge. Each also records a descriptor whose delegate can fetch the raw
 * COM value again, and then calls Execute with the method name. DisposeImp releases the held COM
 * object and sets it to null, so the bridge must not be used after disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_StagesCollection))]
    class PM_StagesCollectionSap : BaseCOMBridge, PM_StagesCollection
    {

        #region Properties

        private SAPbobsCOM.PM_StagesCollection pm_stagescollection;
        public SAPbobsCOM.PM_StagesCollection OriginalSapObject { get { return pm_stagescollection; } private set { pm_stagescollection = value; } }

        #endregion

        #region Constructor

        public PM_StagesCollectionSap(SAPbobsCOM.PM_StagesCollection __pm_stagescollection)
        {

            pm_stagescollection = __pm_stagescollection;

        }

        #endregion
        private string token;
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
        public int Count { get { return pm_stagescollection.Count; } }

        public PM_StageData Item(object vtIndex)
        {
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_StageData>(pm_stagescollection.Item(vtIndex), this);
            // The delegate calls Item(vtIndex) anew on whatever collection is held when it runs,
            // rather than returning the object wrapped above.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return pm_stagescollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;

        }

        public PM_StageData Add()
        {
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_StageData>(pm_stagescollection.Add(), this);
            // Running this delegate calls Add on the collection again rather than returning the
            // stage wrapped above.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return pm_stagescollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;

        }

        public void ToXMLFile(string bstrFileName)
        {

            pm_stagescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");



        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            var result = pm_stagescollection.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = pm_stagescollection.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var result = pm_stagescollection;
            return result;

        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at runtime, so an object of another type fails here
            // instead of at compile time.
            pm_stagescollection = (dynamic)newObject;


        }


        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }

}
