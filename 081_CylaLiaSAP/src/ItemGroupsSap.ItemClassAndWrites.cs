/*
 * Exposes the item class and raw-material flag of the wrapped SAP item-group object, converting
 * enums between the library's own types and SAPbobsCOM's in both directions, and performs its Add,
 * Update and Remove writes. Each write calls the COM method, then passes the original SAP object
 * and the operation name to Execute, and returns the COM result code unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class ItemGroupsSap : BaseCOMBridge, ItemGroups, IBaseSap
    {
        /// <summary>
        /// Both accessors convert through ConvertEnum on every call, so this class caches no enum
        /// value.
        /// </summary>
        public ItemClassEnum ItemClass
        {
            get { return Wrapper.Wrapper.ConvertEnum<ItemClassEnum>(this.itemgroups.ItemClass); }
            set { itemgroups.ItemClass = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ItemClassEnum>(value); }
        }

        public BoYesNoEnum RawMaterial
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.itemgroups.RawMaterial); }
            set { itemgroups.RawMaterial = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// If a transaction is already open for Token, the body runs inline; otherwise the same
        /// body goes to SingleExecutionWithoutTransaction with Token, and its return value is
        /// passed back.
        /// </summary>
        public Int32 Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                Int32 _res = this.itemgroups.Add();
                // Execute runs after the COM Add whatever its return code, so a failed add still
                // reaches Execute under the name Add.
                this.Execute(this.OriginalSapObject, "Add");
                return _res;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                Int32 _res = this.itemgroups.Add();

                this.Execute(this.OriginalSapObject, "Add");
                return _res;
            }
            , Token);
        }

        /// <summary>
        /// Uses the same transaction check and Execute order as Add, with Update as the operation
        /// name.
        /// </summary>
        public Int32 Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                Int32 _res = this.itemgroups.Update();
                this.Execute(this.OriginalSapObject, "Update");
                return _res;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                Int32 _res = this.itemgroups.Update();

                this.Execute(this.OriginalSapObject, "Update");
                return _res;
            }
            , Token);
        }

        /// <summary>
        /// Same pattern as Add; the caller sees only the integer from the COM Remove.
        /// </summary>
        public Int32 Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                Int32 _res = this.itemgroups.Remove();
                this.Execute(this.OriginalSapObject, "Remove");
                return _res;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                Int32 _res = this.itemgroups.Remove();

                this.Execute(this.OriginalSapObject, "Remove");
                return _res;
            }
            , Token);
        }
    }
}
