/*
 * Bridges a SAPbobsCOM.Items object to the layer's own Items interface: it exposes and replaces
 * the wrapped object, runs Add, Update and Remove on it, and maps indexed yes/no values between
 * the SAP enum and the layer's enum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Items
    {
        #region Temp
        /// <summary>
        /// Each index read or write goes straight to the wrapped SAP object, converting the enum in
        /// both directions with Wrapper.ConvertEnum.
        /// </summary>
        private class Test : IArrayMapper<BoYesNoEnum>
        {
            private SAPbobsCOM.Items origObj;
            public Test(SAPbobsCOM.Items p) { origObj = p; }
            public BoYesNoEnum this[int pos]
            {
                get
                {
                    return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(origObj[pos]);
                }

                set
                {
                    origObj[pos] = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
                }
            }
        }

        #endregion
        #region Pozostałe metody i funkcje

        public override object GetOriginalSapObject()
        {
            return items;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            items = (dynamic)newObject;
        }

        private int AddSapItem()
        {
            // The returned value is the SAP call's own result, captured before Execute is passed
            // the operation name.
            int res = items.Add(); Execute(OriginalSapObject, "Add"); return res;
        }

        private int UpdateSapItem()
        {
            int res = items.Update(); Execute(OriginalSapObject, "Update"); return res;
        }

        private int RemoveSapItem()
        {
            int res = items.Remove(); Execute(OriginalSapObject, "Remove"); return res;
        }

        #endregion

    }
}
