/*
 * Wraps a SAPbobsCOM ItemGroups_WarehouseInfo COM object behind the ItemGroups_WarehouseInfo
 * interface, forwarding each property read and write to the held object. Yes/no properties are
 * translated between the wrapper's BoYesNoEnum and the SAPbobsCOM one. Add and SetCurrentLine call
 * the COM method first, then hand the object and method name to the inherited Execute. After
 * DisposeImp releases the COM object, no member may be called.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemGroups_WarehouseInfo))]
    class ItemGroups_WarehouseInfoSap : BaseCOMBridge, ItemGroups_WarehouseInfo
    {
        /// <summary>
        /// The one COM object every member reads or writes; SetOriginalSapObject can swap it
        /// without releasing the old one.
        /// </summary>
        private SAPbobsCOM.ItemGroups_WarehouseInfo itemgroups_warehouseinfo;
        public SAPbobsCOM.ItemGroups_WarehouseInfo OriginalSapObject
        {
            get
            {
                return itemgroups_warehouseinfo;
            }
            private set
            {
                itemgroups_warehouseinfo = value;
            }
        }
        public ItemGroups_WarehouseInfoSap(SAPbobsCOM.ItemGroups_WarehouseInfo __itemgroups_warehouseinfo)
        {
            itemgroups_warehouseinfo = __itemgroups_warehouseinfo;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string non;
        public string Token
        {
            get { return non; }
            set { non = value; }
        }
        public int Count
        {
            get { return itemgroups_warehouseinfo.Count; }
        }
        public int ItemGroupCode
        {
            get { return itemgroups_warehouseinfo.ItemGroupCode; }
        }
        public string WarehouseCode
        {
            get
            {
                return itemgroups_warehouseinfo.WarehouseCode;
            }
            set
            {
                itemgroups_warehouseinfo.WarehouseCode = value;
            }
        }
        public int DefaultBin
        {
            get
            {
                return itemgroups_warehouseinfo.DefaultBin;
            }
            set
            {
                itemgroups_warehouseinfo.DefaultBin = value;
            }
        }
        public BoYesNoEnum DefaultBinEnforced
        {
            get
            {
                // ConvertEnum maps the SAPbobsCOM value to the wrapper enum here, and the setter
                // maps it back the other way.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(itemgroups_warehouseinfo.DefaultBinEnforced);
            }
            set
            {
                itemgroups_warehouseinfo.DefaultBinEnforced = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public void Add()
        {
            itemgroups_warehouseinfo.Add();
            // Execute runs only after the COM call has returned without throwing.
            Execute(OriginalSapObject, "Add");
        }
        public void SetCurrentLine(int LineNum)
        {
            itemgroups_warehouseinfo.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public override void DisposeImp()
        {
            // Release the COM object before clearing the reference, since the reference is needed
            // to release it.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return itemgroups_warehouseinfo;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of the wrong type throws here
            // rather than at compile time.
            itemgroups_warehouseinfo = (dynamic)newObject;
        }
    }
}
