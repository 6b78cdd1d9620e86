/*
 * Wraps a SAPbobsCOM MaterialGroupsParams collection behind the
 * CylaLia.BaseLayer.DI.MaterialGroupsParams interface, forwarding each call to the held COM
 * object. Item and Add wrap each returned row through Wrapper.GetWrapper with this object as
 * parent, record a dispose descriptor that can fetch the SAP value again, and then call Execute
 * with the method name. DisposeImp releases the COM object and clears the reference, so member
 * calls made afterwards throw NullReferenceException.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;



namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MaterialGroupsParams))]
    [Log(AttributeTargetMemberAttributes = MulticastAttributes.Internal)]
    class MaterialGroupsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.MaterialGroupsParams
    {
        private SAPbobsCOM.MaterialGroupsParams materialgroupsparams;
        /// <summary>
        /// Kept only in this wrapper; nothing here passes it to the SAP object.
        /// </summary>
        private string token;


        public SAPbobsCOM.MaterialGroupsParams OriginalSapObject { get { return materialgroupsparams; } private set { materialgroupsparams = value; } }

        public MaterialGroupsParamsSap(SAPbobsCOM.MaterialGroupsParams __materialgroupsparams) { materialgroupsparams = __materialgroupsparams; }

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

        public int Count
        {
            get
            {
                return materialgroupsparams.Count;
            }
        }



        public CylaLia.BaseLayer.DI.MaterialGroupParams Item(object vtIndex)
        {
            var o = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialGroupParams>(materialgroupsparams.Item(vtIndex), this);
            // The descriptor's getter reads the row again by the same vtIndex whenever it is
            // invoked.
            disposables.Add(new DisposeDecriptor() { BaseObject = o, GetOriginSAPValueMethod = () => { return materialgroupsparams.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return o;
        }

        public CylaLia.BaseLayer.DI.MaterialGroupParams Add()
        {
            var o = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialGroupParams>(materialgroupsparams.Add(), this);
            // This getter calls Add again each time it is invoked, instead of reading back the row
            // created above.
            disposables.Add(new DisposeDecriptor() { BaseObject = o, GetOriginSAPValueMethod = () => { return materialgroupsparams.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return o;
            
        }

        public void ToXMLFile(string bstrFileName)
        {
            materialgroupsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return directly without calling Execute.
            string returnValue  = materialgroupsparams.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            string returnValue = materialgroupsparams.GetXMLSchema();
            return returnValue;
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return materialgroupsparams;
        }

        /// <summary>
        /// The dynamic assignment converts at runtime, so an object that is not a
        /// SAPbobsCOM.MaterialGroupsParams fails here and not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { materialgroupsparams = (dynamic)newObject; }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Rows must be reached through Count and Item, since enumeration always throws.
            throw new System.NotSupportedException();
        }
    }
}
