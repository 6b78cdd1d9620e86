/*
 * Wraps a warehouse COM object held in the dynamic field warehouses. Each command calls the
 * matching method on that object, then passes OriginalSapObject and the method name to Execute.
 * Add, Update and Remove return the object's integer result, and disposal releases
 * OriginalSapObject.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class WarehousesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Warehouses, IDisposable, BaseLayer.IBaseSap
    {
        [Log]
        public void SaveToFile(string FileName)
        {
            warehouses.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        [Log]
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after the release keeps later calls from reaching a released
            // COM object.
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            return warehouses;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // A null newObject leaves warehouses null, so any later dynamic call on it throws at
            // run time.
            warehouses = newObject as dynamic;
        }

        private int AddWarehouse()
        {
            // The result is stored before Execute runs, so the caller gets the value that Add
            // itself returned.
            int result = warehouses.Add();
            Execute(OriginalSapObject, "Add");
            return result;
        }

        private int UpdateWarehouse()
        {
            int result = warehouses.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }

        private int RemoveWarehouse()
        {
            int result = warehouses.Remove();
            Execute(OriginalSapObject, "Remove");
            return result;
        }
    }
}
