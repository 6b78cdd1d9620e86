/*
 * Wraps a SAP Business One DI API warehouse locations object behind the WarehouseLocations
 * interface. Each of GetByKey, Add and Update runs the same DI call either directly, when a
 * transaction is already open for Token, or inside
 * TransactionManager.SingleExecutionWithoutTransaction. After the DI call, Execute receives
 * OriginalSapObject and the operation name. DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{

    partial class WarehouseLocationsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WarehouseLocations
    {

        public string GetAsXML()
        {

            string retVaL = warehouselocations.GetAsXML();

            return retVaL;
        }

        /// <summary>
        /// Returns the DI API's found flag for the record with key lCode.
        /// </summary>
        public bool GetByKey(int lCode)
        {


            int checkedParam1 = lCode;


            // Inside an open transaction the call runs directly, so it joins that transaction's
            // scope.
            if (TransactionManager.InTransaction(Token))
            {
                var retVal = warehouselocations.GetByKey(checkedParam1);
                Execute(OriginalSapObject, "GetByKey");
                return retVal;
            }

            // With no open transaction, the same call and Execute step are handed to
            // TransactionManager as one unit for this Token.
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var retVal = warehouselocations.GetByKey(checkedParam1);
                Execute(OriginalSapObject, "GetByKey");
                return retVal;

            }, Token);


        }

        /// <summary>
        /// Returns the DI API result code, where 0 means success and other values are error codes.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var retVal = warehouselocations.Add();
                Execute(OriginalSapObject, "Add");
                return retVal;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var retVal = warehouselocations.Add();
                Execute(OriginalSapObject, "Add");
                return retVal;

            }, Token);


        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var retVal = warehouselocations.Update();
                Execute(OriginalSapObject, "Update");
                return retVal;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var retVal = warehouselocations.Update();
                Execute(OriginalSapObject, "Update");
                return retVal;

            }, Token);


        }



        public override void DisposeImp()
        {

            // The COM reference is released explicitly rather than left to garbage collection,
            // then the field is nulled.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {

            // Hands out the warehouselocations field, not OriginalSapObject.
            object retOb = warehouselocations;

            return retOb;
        }

    }
}
