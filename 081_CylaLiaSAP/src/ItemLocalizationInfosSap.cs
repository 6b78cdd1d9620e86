/*
 * Adapts a SAP Business One DI API ItemLocalizationInfos COM object to the CylaLia
 * ItemLocalizationInfos interface by forwarding each property read and write straight to the
 * wrapped object. Add, SetCurrentLine and Delete each run the COM method first, then pass the
 * wrapped object and the method name to the inherited Execute. DisposeImp releases the COM object
 * and clears the field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    using SAPbobsCOM;

    [Wraps(WrapperType = typeof(ItemLocalizationInfos))]
    class ItemLocalizationInfosSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemLocalizationInfos
    {
        private string token;
        private ItemLocalizationInfos itemlocalizationinfos;

        public ItemLocalizationInfos OriginalSapObject { get => itemlocalizationinfos; private set => itemlocalizationinfos = value; }

        public ItemLocalizationInfosSap(ItemLocalizationInfos __itemlocalizationinfos)
        {
            itemlocalizationinfos = __itemlocalizationinfos;
        }

        public string Token { get => token; set => token = value; }
        public int Count => itemlocalizationinfos.Count;
        public string ItemCode => itemlocalizationinfos.ItemCode;
        public string IncomeNature { get => itemlocalizationinfos.IncomeNature; set => itemlocalizationinfos.IncomeNature = value; }

        public void Add()
        {
            itemlocalizationinfos.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNumber)
        {
            itemlocalizationinfos.SetCurrentLine(LineNumber);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Delete()
        {
            itemlocalizationinfos.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            // The reference is released before it is set to null, so any later use of Count,
            // ItemCode or the methods reaches a null field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return itemlocalizationinfos;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of the wrong type
            // fails here with a binder exception.
            itemlocalizationinfos = (dynamic)newObject;
        }
    }

}
