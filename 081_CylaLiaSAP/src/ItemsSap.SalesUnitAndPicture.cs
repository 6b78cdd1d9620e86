/*
 * Passes six item fields straight through to the wrapped items object: each getter and setter
 * reads or writes the member of the same name, so values are neither checked nor converted here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        #region Wrapper

        public double MinInventory { get => items.MinInventory; set => items.MinInventory = value; }
        public string SalesUnit { get => items.SalesUnit; set => items.SalesUnit = value; }
        /// <summary>
        /// Nothing here ties this count to SalesUnit, so callers must keep the two consistent
        /// themselves.
        /// </summary>
        public double SalesItemsPerUnit { get => items.SalesItemsPerUnit; set => items.SalesItemsPerUnit = value; }      
        public string Picture { get => items.Picture; set => items.Picture = value; }
        public string User_Text { get => items.User_Text; set => items.User_Text = value; }
        public string SerialNum { get => items.SerialNum; set => items.SerialNum = value; }

        #endregion
    }
}
