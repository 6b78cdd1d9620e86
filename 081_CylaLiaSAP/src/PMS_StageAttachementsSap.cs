/*
 * Wraps an SAP Business One stage-attachments collection so that callers work through the
 * PMS_StageAttachements interface instead of the raw COM object. Item and Add each wrap the
 * element they return. They then register it in the inherited disposables list, with a delegate
 * that repeats the call, and pass the call's name to Execute. DisposeImp releases the held COM
 * object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_StageAttachements))]
    class PMS_StageAttachementsSap : BaseCOMBridge, PMS_StageAttachements
    {


        private SAPbobsCOM.PMS_StageAttachements pms_stageattachements;
        private string pam;

        /// <summary>
        /// The new keyword hides the base member; the private setter lets DisposeImp set the
        /// reference to null.
        /// </summary>
        public new SAPbobsCOM.PMS_StageAttachements OriginalSapObject { get => pms_stageattachements; private set => pms_stageattachements = value; }
        public PMS_StageAttachementsSap(SAPbobsCOM.PMS_StageAttachements __pms_stageattachements)
        {
            pms_stageattachements = __pms_stageattachements;
        }
        public string Token { get => pam; set => pam = value; }
        public int Count => pms_stageattachements.Count;

        public PMS_StageAttachement Item(object vtIndex)
        {
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_StageAttachement>(pms_stageattachements.Item(vtIndex), this);
            // The delegate captures vtIndex and repeats the same Item call, so the descriptor can
            // fetch the SAP value again later.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => pms_stageattachements.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }
        public PMS_StageAttachement Add()
        {
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_StageAttachement>(pms_stageattachements.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => pms_stageattachements.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }
        public void ToXMLFile(string bstrFileName)
        {
            pms_stageattachements.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString() => pms_stageattachements.ToXMLString();
        public string GetXMLSchema() => pms_stageattachements.GetXMLSchema();
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => pms_stageattachements;


        /// <summary>
        /// Casting through dynamic converts at run time, so an object of the wrong type fails only
        /// when this runs.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => pms_stageattachements = (dynamic)newObject;


        /// <summary>
        /// Enumeration always throws; callers use Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
